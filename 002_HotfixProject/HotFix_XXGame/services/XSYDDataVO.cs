/*
 * Plain data holder that pairs an id with an optional Transform and an in-use flag.
 */
using UnityEngine;

namespace HotFix_XXGame.services {
    public class XSYDDataVO {
        public int id;
        public Transform transform;
        public bool isUse;

        public XSYDDataVO() { }

        public XSYDDataVO(int id,Transform transform = null) {
            this.id = id;
            this.transform = transform;
        }
    }
}
