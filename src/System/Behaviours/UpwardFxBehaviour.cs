/*
 * Moves an object upward and fades its material colour from StartColor to EndColor over LifeTime
 * seconds, then destroys it. SetPosition is virtual, so subclasses can change how the object
 * moves.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    public class UpwardFxBehaviour : MonoBehaviour
    {
        public float LifeTime = 0.5f;

        public float Speed = 0.1f;
        protected float MyTime;
        protected Renderer Renderer;

        protected Color EndColor = new Color(1, 1, 1, 0f);
        protected Color StartColor = Color.white;

        protected void Awake()
        {
            Renderer = this.GetComponent<Renderer>();
        }

        protected virtual void SetPosition()
        {
            // The step uses elapsed time rather than frame time, so it grows every frame. At
            // MyTime 0.25 with Speed 0.1, the object moves 0.025 units that frame.
            transform.position += Vector3.up * this.Speed * MyTime;
        }

        // Update is called once per frame
        void Update()
        {
            MyTime += Time.deltaTime;
            // Lerp clamps at 1, so the colour holds EndColor once MyTime passes LifeTime.
            Renderer.material.color = Color.Lerp(this.StartColor, this.EndColor, MyTime / LifeTime);
            this.SetPosition();

            if (MyTime > LifeTime)
            {
                Destroy(gameObject);
            }
        }
    }
}
