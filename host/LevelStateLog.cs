// The host's window on a level's states, which the game logs nowhere: once the level's context has
// launched, each state its LevelStateController takes is printed (`level state: Wave`).
using System;
using System.ComponentModel;
using Assets.Scripts.Scenes.Levels;
using Assets.Scripts.System.Controllers;
using UnityEngine;

namespace Host
{
    public class LevelStateLog : MonoBehaviour
    {
        public LevelsContext Context;
        private LevelStateController _level;

        private void Start()
        {
            _level = Context.InjectionBinder.GetInstance<LevelStateController>();
            Print();
            _level.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == LevelStateController.CurrentStatePropertyName) Print();
        }

        private void Print()
        {
            Console.WriteLine("level state: " + _level.CurrentState);
        }
    }
}
