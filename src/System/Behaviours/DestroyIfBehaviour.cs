/*
 * Each frame, destroys its game object when an enabled check passes. OffScreen uses IsOffScreen
 * with 1.5, and NoChildren fires once the transform has no children. Both flags can be on at once.
 */
using UnityEngine;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Behaviours
{
    public class DestroyIfBehaviour : MonoBehaviour
    {
        public bool OffScreen;
        public bool NoChildren;

        private void Update()
        {	
            if(OffScreen)
                DestroyIfOffScreen();
            if(NoChildren)	
                DestroyIfNoChildren();
        }
        private void DestroyIfNoChildren()
        {
            if (gameObject.transform.childCount <= 0)
                Destroy(gameObject);
        }
		
        private void DestroyIfOffScreen()
        {	
            if (GameObjectHelpers.IsOffScreen(gameObject, 1.5f))
                Destroy(gameObject);
        }
    }
}
