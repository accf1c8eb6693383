/*
 * Positions, sizes and rotates a RectTransform so it draws as a straight line between two points,
 * and provides a helper that computes a rotated midpoint.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Components.Ui
{
    public class GraphLineView : ViewBase
    {
        public int LineWidth = 1;


        public void SetPoints(Vector3 start, Vector3 end)
        {
            var rectTransform = GetComponent<RectTransform>();
            rectTransform.localPosition = start;
            var distance = Vector3.Distance(start, end);
            // Height is the segment length and width is LineWidth, so the rect's up axis is the
            // one aimed along the line.
            rectTransform.sizeDelta = new Vector2(LineWidth, distance);
            Vector3 difference = end - start;

            var rotationVector = Quaternion.FromToRotation(rectTransform.up, difference);
            Vector3 sizeVector = new Vector3(.5f, 0.5f, 1);
            // Only x and y are halved, so the resulting z equals end's z. For example, start
            // (0,0,0) and end (0,10,0) place the centre at (0,5,0).
            difference.Scale(sizeVector);
           
            Vector3 objectPosition = start + difference;
            // The midpoint replaces the start position assigned above.
            rectTransform.localPosition = objectPosition;
            rectTransform.rotation = rotationVector;
        }
        public static Vector3 GetVectorBetween(Vector3 start, Vector3 end, Vector3 axis)
        {
            Vector3 difference = end - start;
            Vector3 sizeVector = new Vector3(.5f, 0.5f, 1);
            difference.Scale(sizeVector);
          
            var middle = start + difference;

            var rotationVector = Quaternion.FromToRotation(axis, difference);
           
            // Rotates the midpoint itself rather than a direction. For example, start (0,0,0), end
            // (2,0,0) and axis (1,0,0) give an identity rotation and return (1,0,0).
            var center = rotationVector*middle;
          

            return center;
        }
    }
}
