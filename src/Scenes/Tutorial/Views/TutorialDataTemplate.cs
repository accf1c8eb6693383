/*
 * An empty MenuDataTemplate subclass that gives tutorial pages their own component type with no
 * added behaviour.
 */
namespace Assets.Scripts.Scenes.Tutorial.Views
{
    using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Components;

    public class TutorialDataTemplate : MenuDataTemplate
    {
    }
}
