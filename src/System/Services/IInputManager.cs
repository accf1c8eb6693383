using Assets.Scripts.Unity.Services;

namespace Assets.Scripts.System.Services
{
    /// <summary>
    /// The player's controls as the game reads them, once per frame, whatever the device.
    /// </summary>
    public interface IInputManager
    {
        bool IsEnabled { get; set; }

        bool IsDashing { get; set; }

        float MoveHorizontal { get; }

        float MoveVertical { get; }

        bool FireSimple { get; }

        bool FireSimpleUp { get; }

        bool FireSimpleDown { get; }

        bool EscapePressed { get; }

        bool Dash { get; }

        bool ConsumableActivate { get; }

        bool ConsumableCycleRight { get; }

        bool ConsumableCycleLeft { get; }

        bool Ok { get; }

        bool StartMenuPressed { get; }

        AxisHoldController VerticalAxis { get; }

        AxisHoldController HorizontalAxis { get; }
    }
}
