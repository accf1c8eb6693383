/*
 * Closes the generic ListView and ListViewVerticalScroll over the options item types, giving
 * concrete classes that the options rows add as components, such as AddComponent<KeysListView>.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Scenes.Components.Ui.Primitives;
using Assets.Scripts.IOToolkit.Resources.Data;
using Assets.Scripts.Scenes.Options.Models;

namespace Assets.Scripts.Scenes.Options.Controls
{
    public class KeysListView : ListView<KeyMapper>
    {

    }
    public class LanguageListView : ListView<Language>
    {

    }
    public class OptionsListView : ListView<object>
    {
    }

    public class KeysListViewScroll: ListViewVerticalScroll<KeyMapper>
    {}

    public class LanguageListViewScroll: ListViewVerticalScroll<Language>
    {}
}
