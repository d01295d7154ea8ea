/*
 * Applies a vertical two-color gradient to a UI graphic's mesh. It copies every vertex out of the
 * VertexHelper, finds the lowest and highest y, and then writes each vertex back with a color
 * blended by its height between bottomColor and topColor.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/FontGradient")]
public class FontGradient : BaseMeshEffect {
	public Color32 topColor = Color.white;
	public Color32 bottomColor = Color.black;
	public bool useGraphicAlpha = true;
	public override void ModifyMesh(VertexHelper vh)
	{
		if(!IsActive()) {
			return;
		}

		int count = vh.currentVertCount;
		if(count == 0){
			return;
		}

		List<UIVertex> vList = new List<UIVertex>();
        for (int i = 0; i < count; i++)
        {
            UIVertex v = new UIVertex();
            vh.PopulateUIVertex(ref v, i);
            vList.Add(v);
        }

		float vMax = vList[0].position.y;
		float vMin = vList[0].position.y;
		for(int i = 1; i < count; ++i) {
			float y = vList[i].position.y;
			if(y > vMax) {
				vMax = y;
			}
			else if(y < vMin) {
				vMin = y;
			}
		}
		float height = vMax - vMin;
		for(int i = 0; i < count; ++i) {
			UIVertex v = vList[i];
			// With vMin 0 and vMax 20, a vertex at y 5 gets t = 0.25, so its color is a quarter of
			// the way from bottomColor to topColor.
			Color32 col = Color32.Lerp(bottomColor, topColor, (v.position.y - vMin) / height);
			v.color = col;
			vh.SetUIVertex(v, i);
		}
	}
}
