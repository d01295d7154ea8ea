/*
 * Holds a GameObject and a position; the constructor sets only these two, so the red point object
 * and the removal callback stay null until assigned.
 */
using System;
using UnityEngine;

namespace HotFix_XXGame.models.vo
{
    public class RedObj
    {
        public GameObject obj;
        public Vector3 pos;
        public GameObject redPoint;
        public Action removeFun;

        public RedObj(GameObject obj, Vector3 pos)
        {
            this.obj = obj;
            this.pos = pos;
        }
    }
}
