/*
 * Draws a five-spoke radar chart as a mesh from a RadarData passed in as the view's data. init
 * caches the renderer and mesh, places and rotates the object, then calls setVertices, setRadarZ
 * and setMesh, and that order is required. setVertices allocates the unit shape and triangle fan,
 * setRadarZ writes each spoke's value into its z, and setMesh scales every vertex by its own z to
 * build the final mesh.
 */
using ILRuntimeMVCS;
using UnityEngine;
using HotFix_XXGame.unitls;
using HotFix_XXGame.models;
using HotFix_XXGame.models.vo;

namespace HotFix_XXGame.views
{
	/// <summary>
	/// Five chart values, one per spoke, and each one scales its spoke's distance from the centre.
	/// </summary>
	public class RadarData
	{
		public float pos1;
		public float pos2;
		public float pos3;
		public float pos4;
		public float pos5;
	}

	public class RadarUIView : MVCSView
	{
		public new static string NAME = "RadarUIView";
		RadarData m_radarData;
		
		private int VERTICES_COUNT = 6;
        public float scale = 1;
        Vector3[] vertices;  
		int[] triangles;
        MeshRenderer meshRenderer;
		Mesh mesh;
		

		public override void addComponent(GameObject obj)
		{
			obj.AddComponent<RadarUIView>();
		}

		public override void init()
		{
			// data must be a RadarData, or this is null and setRadarZ throws.
			m_radarData = data as RadarData;

			VERTICES_COUNT = 6;
			scale = 2.02f;
			meshRenderer = gameObject.GetComponent<MeshRenderer>();
            meshRenderer.sortingOrder = 100;
			MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();  
            mesh =meshFilter.mesh; 
			
			transform.localPosition = new Vector3(-8.3f, 52.4f, 0);
			transform.eulerAngles = new Vector3(0, 0, 90);
			setVertices();
			setRadarZ();
			setMesh();
		}


		public override void OnRegister()
		{
			
		}

		public override void OnRemove()
		{
			
		}

		public override int depth()
		{
			return 1;
		}

		 private void setVertices()
         {
            int arcNum = VERTICES_COUNT - 1;
            
            triangles = new int[arcNum*3];//bianshu

            vertices = new Vector3[VERTICES_COUNT];

			vertices[0] = new Vector3(0,0,1);

			vertices[1] = new Vector3(45, 0, 1);

            // Integer division gives 72 degrees for five spokes, so spoke i sits at 72*(i-1)
            // degrees.
            float angle = 360/(arcNum);
            for(int i = 2 ; i < vertices.Length ; ++i)
            {
                float radians = getRadians(angle*(i-1));
					vertices[i] = new Vector3(45*Mathf.Cos(radians),45*Mathf.Sin(radians),1);
            }

            int triangleIndex = 0;
            int verticesIndex = 0;

            // Builds a fan around vertex 0, with the index wrapping from 6 back to 1, which gives
            // (0,1,2),(0,2,3),(0,3,4),(0,4,5),(0,5,1).
            for (int i = 0;i < triangles.Length;i++)
            {

                if (i % 3 == 0)
                {
                    triangles[i] = 0;
                    verticesIndex = triangleIndex;
                    triangleIndex = triangleIndex + 1;
                }
                else
                {
                    verticesIndex = verticesIndex + 1;
                    if (verticesIndex == VERTICES_COUNT)
                    {
                        verticesIndex = 1;
                    }
                    triangles[i] = verticesIndex;
                }
            }
        }

		private void setRadarZ()
		{
			vertices[1].z = m_radarData.pos1;
			vertices[2].z = m_radarData.pos2;
			vertices[3].z = m_radarData.pos3;
			vertices[4].z = m_radarData.pos4;
			vertices[5].z = m_radarData.pos5;
		}

		
		 /// <summary>
         /// 设置网格属性，创建雷达图形
         /// </summary>
         private void setMesh()
         {
            Vector3[] finalVertices = new Vector3[vertices.Length];
            for (int i = 0; i < vertices.Length; ++i)
            {
                // Multiplying by z scales both radius and depth: pos1 of 0.5 turns (45,0,0.5) into
                // (45.45,0,0.505), and the centre keeps z 1 and ends at (0,0,2.02).
                finalVertices[i] = vertices[i] * vertices[i].z * scale;
            }
            mesh.vertices = finalVertices;
            mesh.triangles = triangles;
        }
        /// <summary>
        /// 角度转弧度
        /// </summary>
        private float getRadians(float angle)
        {
            return 3.1415f / 180 * angle;
        }







		

		
	}
}
