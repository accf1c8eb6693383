/*
 * Reads input every frame and sets the body's velocity directly, applying a minimum speed, a
 * slowdown while firing and a boost while dashing. It restores a speed that has been stuck at zero
 * for three seconds. It tilts the body by vertical velocity and reports moving and firing back to
 * PlayerController. A dash switches the layer to PlayerDash and enables the trail, boosts speed
 * for _dashTime, restores the Player layer during the recovery time and ends after it.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Helpers;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Navigation
{
    public class PlayerNavigationModule : NavigationModule
    {
         [Inject]
         public PlayerController PlayerController { get; set; }
         [Inject]
         public InjectionProxy<LevelStateController> LevelStateControllerProxy { get; set; }

         public IInputManager Input;
         private float _initialRotation;
         private float _tilt;
         private float _dashTime = .2f;
         private float _dashingTime;
         private TrailRenderer _dashTrail;
         private int _xMult;
         private const float MaxTimeAt0 = 3f;
         private float _timeToClearSpeed;
         private LevelStateController _levelStateController;

         protected override void Start()
         {
             base.Start();
             _initialRotation = Rigidbody2D.rotation;
             _dashTrail = GetComponentInChildren<TrailRenderer>();
             // Inversion flips both axes, since this factor also multiplies vertical input below.
             _xMult = !PlayerController.ShouldInvertX() ? 1 : -1;
             _levelStateController = LevelStateControllerProxy.Proxy;
         }

         private void Update()
         {
             if (!Input.IsEnabled) return;
             if (Input.Dash && !PlayerController.IsDashing && _levelStateController.CurrentState != LevelState.Pause)
             {
                 StartDash();
             }

             var movement = new Vector2(Input.MoveHorizontal * _xMult, Input.MoveVertical * _xMult);
             // Flooring at the minimum keeps input effective even when Spacecraft.Speed is 0.
             var speed = Mathf.Max(Spacecraft.Speed, PerkConstants.SpacecraftMinSpeed);

             if (Spacecraft.Speed == 0)
             {
                 // A timer of 0 (never armed) or MaxValue (disarmed by movement) means not armed.
                 // For example, if speed first hits 0 at t = 10, the timer is set to 13, and after
                 // t = 13 InitialSpeed is restored.
                 if (_timeToClearSpeed == 0 || _timeToClearSpeed == float.MaxValue)
                 {
                     _timeToClearSpeed = Time.time + MaxTimeAt0;
                 }
                 else if (Time.time > _timeToClearSpeed)
                 {
                     if (Spacecraft.InitialSpeed != null) Spacecraft.Speed = Spacecraft.InitialSpeed.Value;
                 }
             }
             else
             {
                // Any nonzero speed disarms the timer, which also keeps the check below from
                // firing.
                _timeToClearSpeed = float.MaxValue;
             }

             if (Time.time > _timeToClearSpeed)
             {
                 if (Spacecraft.InitialSpeed != null) Spacecraft.Speed = Spacecraft.InitialSpeed.Value;
             }

             // IsFiring still holds the value written at the end of the previous frame, so the
             // slowdown lags input by one frame.
             if (PlayerController.IsFiring) speed *= 1.0f - PlayerController.GetLoadoutSpeedModifier();

             if (PlayerController.IsDashing)
             {
                 // For example, with _dashTime 0.2 and DashRecovery 0.3: the boost applies for the
                 // first 0.2 s, the Player layer returns until 0.5 s, and then the dash ends. The
                 // time is added after the checks.
                 if (_dashingTime <= _dashTime)
                 {
                     speed *= DashSpeedMultiplier();
                 }
                 else if (_dashingTime <= _dashTime + PlayerController.DashRecovery)
                 {
                     EndInvencibility();
                 }

                 if (_dashingTime >= _dashTime + PlayerController.DashRecovery) EndDash();
                 _dashingTime += Time.deltaTime;
             }

             // ClampMagnitude caps diagonal input. A movement of (1, 1) has length of about 1.41
             // times speed and is cut back to speed.
             Rigidbody2D.velocity = Vector2.ClampMagnitude(movement * speed, speed);
             Rigidbody2D.rotation = Rigidbody2D.velocity.y * _tilt + _initialRotation;

             PlayerController.IsMoving = Rigidbody2D.velocity.magnitude != 0;
             PlayerController.IsFiring = Input.FireSimple;
         }

         private void StartDash()
         {
             AudioServiceView.Instance.PlayMiscSound(MiscSound.PlayerDash);
             PlayerController.IsDashing = true;
             _dashingTime = 0;
             gameObject.layer = LayerMask.NameToLayer("PlayerDash");
             _dashTrail.enabled = true;
         }

         private float DashSpeedMultiplier()
         {
             return Spacecraft.DashSpeedMultiplier;
         }

         private void EndInvencibility()
         {
             gameObject.layer = LayerMask.NameToLayer("Player");
             _dashTrail.enabled = false;
         }

         private void EndDash()
         {
             PlayerController.IsDashing = false;
             EndInvencibility();
         }
    }
}
