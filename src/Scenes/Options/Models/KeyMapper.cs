using Assets.Scripts.IOToolkit.ComponentModel;

namespace Assets.Scripts.Scenes.Options.Models
{
    /// <summary>
    /// One row of the key remap list: an action and the name of its first key.
    /// </summary>
    public class KeyMapper : ObservableObject
    {
        private string _key;

        public string Action { get; set; }

        public string Key
        {
            get { return _key; }
            set
            {
                if (_key == value) return;
                _key = value;
                RaisePropertyChanged("Key");
            }
        }
    }
}
