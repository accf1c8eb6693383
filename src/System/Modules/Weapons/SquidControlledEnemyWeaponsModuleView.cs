/*
 * Adds to a controlled enemy weapons module an Animator "Open" bool that is true when the base
 * firing-on hook runs and false when the firing-off hook runs. The Animator must be on the same
 * object; it is fetched in Start.
 */
using UnityEngine;

#region

#endregion

namespace Assets.Scripts.System.Modules.Weapons
{
  public class SquidControlledEnemyWeaponsModuleView : ControlledEnemyWeaponsModuleView
  {
    private Animator _animator;

    protected override void Start()
    {
      base.Start();

      _animator = GetComponent<Animator>();
    }

    protected override void OnFireSimpleFalse()
    {
      base.OnFireSimpleFalse();

      _animator.SetBool("Open", false);
    }

    protected override void OnFireSimpleTrue()
    {
      base.OnFireSimpleTrue();

      _animator.SetBool("Open", true);
    }
  }
}
