/*
 * Moves a one-shot effect toward Target at Speed units per second. If Target becomes null, it
 * keeps heading for the last known position, which is the origin if Target was never set.
 * Meanwhile its material fades from white to transparent over Lifetime. It destroys itself within
 * _minDistance of the goal or once Lifetime has elapsed.
 */
using UnityEngine;


namespace Assets.Scripts.System.Behaviours
{
public class FadeToTargetFxBehaviour : MonoBehaviour
{
    public Transform Target;
    protected Color EndColor = new Color(1f, 1f, 1f, 0f);
    public float Lifetime;
    protected Color StartColor = Color.white;
    protected Renderer Renderer;
    private Vector2 _targetPosition;
    private float _time;
    public float Speed;
    public float _minDistance = 0.25f;

    protected void Awake()
    {
        Renderer = GetComponent<Renderer>();
    }

    private void Update()
    {
        if(Target != null)
            _targetPosition = Target.position;
        
        if (Vector2.Distance(transform.position, _targetPosition) < _minDistance)
        {
            // Unity defers Destroy to the end of the frame, so the rest of this Update still runs.
            Destroy(gameObject);
        }
        
        transform.position = Vector2.MoveTowards (transform.position, _targetPosition, Speed * Time.deltaTime);
        // A zero Lifetime skips the colour lerp, which would divide by zero. The _time check below
        // then destroys the object on the first frame.
        if (Lifetime != 0) 
        {
            Renderer.material.color = Color.Lerp(StartColor, EndColor, _time / Lifetime);
        }
        
        _time += Time.deltaTime;
        
        if (_time >= Lifetime) 
        {
            Destroy(gameObject);
        }
    }
}
}
