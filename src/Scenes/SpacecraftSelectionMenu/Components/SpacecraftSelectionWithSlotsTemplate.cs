/*
 * Extends the spacecraft list item with a diagram that points from a fixed central marker to the
 * currently selected slot on the ship. DoStart draws the central pointer line once and subscribes
 * to SelectedSlot. Each change clears every other child and redraws three things: a vertical line
 * up from the slot, a slot marker at the slot, and a rotated line from the top of that vertical
 * line to the central marker. Slot coordinates are grid units of 72 local units each.
 */
using Assets.Scripts.System.Storage;
using Assets.Scripts.System.ViewModels;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components
{
    public class SpacecraftSelectionWithSlotsTemplate : SpacecraftSelectionDataTemplate
    {
        private const float PointerLineSize = 40;
        private GameObject _central;
        private readonly Vector2 _centralPoint = new Vector2(0,100);
        private const float LineHeight = 2;

        public override void DoStart()
        {
            base.DoStart();

            InitiateCentral();

            Binder.Bind(SelectionViewModel, "SelectedSlot", (SelectionViewModel vm) =>
            {
                // A cleared selection leaves the last drawn diagram in place.
                if (vm.SelectedSlot == null) return;

                DrawSlot(vm.SelectedSlot.Slot, _central);
            }, false);
        }

        private void InitiateCentral()
        {
            _central = CreateLine(PointerLineSize);
            _central.transform.localPosition = _centralPoint;
        }

        private void DrawSlot(Assets.Scripts.System.Models.Spacecraft.Slot slot, GameObject central)
        {
            // Every child except the central line is removed. Destroy takes effect at the end of
            // the frame.
            foreach (Transform child in gameObject.transform)
            {
                if (child.gameObject != central)
                {
                    Object.Destroy(child.gameObject);
                }
            }

            var rect = gameObject.GetComponent<RectTransform>();
            var target = new Vector2(slot.X * 72, slot.Y * 72);
            // This is the length from the slot up to the item's top edge. For an item 300 units
            // tall and slot Y of -1, the target y is -72 and the line is 150 + 72 = 222 units
            // long.
            var lineToTargetHeight = (rect.sizeDelta.y / 2) + (target.y * -1);

            var lineToTarget = CreateLine(lineToTargetHeight);
            lineToTarget.transform.localPosition = target;

            CreateBall(lineToTarget.transform.localPosition);

            // CreateLine grows upward from its position, so this point is the line's top end, on
            // the item's top edge.
            var toCentralStart = lineToTarget.transform.localPosition + new Vector3(0, lineToTargetHeight);
            // For example, slot (1, -1) starts this line at (72, 150), and the distance to the
            // central point (0, 100) is about 87.7.
            var dist = Vector2.Distance(toCentralStart, central.transform.localPosition);
            var lineToCentral = CreateLine(dist);

            lineToCentral.transform.localPosition = toCentralStart;

            // LookAtTarget turns the line so it points from its start toward the central line.
            TransformHelpers.LookAtTarget(lineToCentral.transform, central.transform.position, TransformHelpers.FacingDirection.Down);
        }

        private void CreateBall(Vector3 localPosition)
        {
            var slotTemplate = Object.Instantiate((GameObject)AssetBundleManager.Instance.LoadUiPrefab("Ui/Components/SlotTemplate"));
            slotTemplate.AddUiToParent(gameObject);

            // The marker is shifted one unit left of the given point.
            slotTemplate.transform.localPosition = localPosition - new Vector3(1, 0);
        }

        private void DrawSlot2(Assets.Scripts.System.Models.Spacecraft.Slot slot, GameObject central)
        {
            foreach (Transform child in gameObject.transform)
            {
                if (child.gameObject != central)
                {
                    Object.Destroy(child.gameObject);
                }
            }

            var target = Object.Instantiate((GameObject)AssetBundleManager.Instance.LoadUiPrefab("Ui/Components/SlotTemplate"));
            target.AddUiToParent(gameObject);

            var targetRect = target.GetComponent<RectTransform>();
            targetRect.localPosition = new Vector2(slot.X * 72, slot.Y * 72);
            targetRect.rotation = Quaternion.Euler(0, 0, 270);
            

            // Vertical line
            target = new GameObject();
            target.AddUiToParent(gameObject);
            target.AddComponent<Image>();
            var lineRect = target.GetComponent<RectTransform>();
            var rect = gameObject.GetComponent<RectTransform>();
            var height = (rect.sizeDelta.y / 2) + (targetRect.localPosition.y * -1);
            height += 10; // Closer to center
            
            lineRect.sizeDelta = new Vector2(height, LineHeight);
            // This line keeps the default centered pivot, so it is placed at the midpoint of its
            // height above the slot.
            lineRect.localPosition = (Vector2)targetRect.localPosition + new Vector2(0, height / 2);
            lineRect.rotation = Quaternion.Euler(0, 0, 270);

            target = Object.Instantiate((GameObject)AssetBundleManager.Instance.LoadUiPrefab("Ui/Components/SlotTemplate"));
            target.AddUiToParent(gameObject);

            target.transform.localPosition = lineRect.localPosition + new Vector3(0, height/2);

            var dist = Vector2.Distance(target.transform.localPosition, central.transform.localPosition);
            
            // Horizontal line
            var line = new GameObject();
            line.AddUiToParent(gameObject);
            line.AddComponent<Image>();
            
            lineRect = line.GetComponent<RectTransform>();
            lineRect.pivot = new Vector2(1, 1);

            lineRect.sizeDelta = new Vector2(dist, LineHeight); 
            lineRect.localPosition = target.transform.localPosition;
            lineRect.rotation = Quaternion.Euler(0, 0, 270);


            TransformHelpers.LookAtTarget(lineRect.transform, central.transform.position, TransformHelpers.FacingDirection.Down);
        }

        /// <summary>
        /// Lines are LineHeight thick with their pivot at the top-right corner. The rotation is
        /// built from a 270 degree angle about z.
        /// </summary>
        private GameObject CreateLine(float width)
        {
            // The width becomes the line's length. With pivot (1,1) and the 270 degree turn, the
            // rect extends upward from its localPosition and is LineHeight units thick.
            var newLine = new GameObject();
            newLine.AddUiToParent(gameObject);
            newLine.AddComponent<Image>();
            var lineRect = newLine.GetComponent<RectTransform>();

            lineRect.sizeDelta = new Vector2(width, LineHeight);
            lineRect.pivot = new Vector2(1, 1);
            lineRect.rotation = Quaternion.Euler(0, 0, 270);


            return newLine;
        }
    }
}
