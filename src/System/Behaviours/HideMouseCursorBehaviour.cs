/*
 * Hides the cursor on Start. ShowMouse and HideMouse toggle visibility, and in both the cursor
 * stays unlocked.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.Scripts.System.Behaviours
{
	public class HideMouseCursorBehaviour : View {

		protected override void Start()
		{
			base.Start ();
			HideMouse();
		}

		public void ShowMouse() {
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
		}

		public void HideMouse() {
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = false;
		}
	}
}
