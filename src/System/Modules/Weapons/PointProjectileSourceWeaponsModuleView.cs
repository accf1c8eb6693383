/*
 * Is a projectile that also acts as a patterned weapon source. Start launches its Rigidbody2D
 * along transform.up at the speed given by SetParameters, which must therefore run before Start.
 * Update counts elapsed time. Once Lifetime is reached it fires its subprojectiles once, hides its
 * renderer and sets NoChildren on its DestroyIfBehaviour, which must be present.
 */
namespace Assets.Scripts.System.Modules.Weapons
{
  using Assets.Scripts.System.Behaviours;
  using Assets.Scripts.System.Models.Weapons;
  using Assets.Scripts.System.Services;
  using Assets.Scripts.Unity.Services;
  using UnityEngine;

  [RequireComponent(typeof(Rigidbody2D))]
  public class PointProjectileSourceWeaponsModuleView : PatternedWeaponsModuleView
  {
    public ExplosionType ExplosionType;

    private DestroyIfBehaviour _destroyIfBehaviour;

    protected float Lifetime;
    private float _time;
    private float _speed;
    private bool _exploded;

    protected override void Start()
    {
      base.Start();

      _destroyIfBehaviour = GetComponent<DestroyIfBehaviour>();
      // If SetParameters has not run yet, _speed is 0 and the projectile does not move.
      GetComponent<Rigidbody2D>().velocity = transform.up *_speed;
    }

    private void Update()
    {
      _time += Time.deltaTime;

      if (_time >= Lifetime && !_exploded)
      {
        FireSubprojectiles(null, null);
        GetComponent<Renderer>().enabled = false;
        // _exploded makes the burst happen only once, even though Update keeps running.
        _exploded = true;

        _destroyIfBehaviour.NoChildren = true;
      }
    }

    protected virtual void UpdateWeapons()
    {
    }

    protected override void OnFireSubProjectiles()
    {
      // ExplosionType.None fires subprojectiles silently.
      if (ExplosionType != ExplosionType.None)
      {
        AudioServiceView.Instance.PlayExplosion(ExplosionType);
      }
    }

    public void SetParameters(Projectile projectile)
    {
      _speed = projectile.Speed;
      Lifetime = projectile.Lifetime;
    }
  }
}
