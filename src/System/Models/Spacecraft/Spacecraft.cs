using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.Scenes.Levels.Models.Bosses;
using Assets.Scripts.Scenes.Levels.Models.Bosses.TurretBoss;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Weapons;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.System.Models.Spacecraft
{
    /// <summary>
    /// A ship, the player's or an enemy: its stats, its weapon mounts and weapons, and how it
    /// behaves as an enemy. Health and MaxHealth raise PropertyChanged. The first Health assigned
    /// is also kept as MaxHealth, and the first Speed as InitialSpeed, unless already set. Copies are made with
    /// Cloner.Clone, so everything that must survive a copy is serialized (PrefabName and
    /// VirtualHealth only when set, so a copy keeps following Name and Health).
    /// </summary>
    public class Spacecraft : ObservableObject
    {
        public const string HealthPropertyName = "Health";
        public const string MaxHealthPropertyName = "MaxHealth";

        private float _health;
        private float? _maxHealth;
        private float _speed;
        [JsonProperty("VirtualHealth")]
        private float? _virtualHealth;

        [JsonProperty("PrefabName")]
        private string _prefabName;

        public Spacecraft()
        {
            Scale = 1f;
            Slots = new Slots();
            Arsenal = new Arsenal();
            Loadout = new Loadout();
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public SpacecraftType Type { get; set; }

        /// <summary>
        /// The prefab the ship is drawn with; the ship's own Name unless set.
        /// </summary>
        [JsonIgnore]
        public string PrefabName
        {
            get { return _prefabName ?? Name; }
            set { _prefabName = value; }
        }

        public virtual float Health
        {
            get { return _health; }
            set
            {
                if (_health == value) return;
                _health = value;
                if (_maxHealth == null) MaxHealth = value;
                RaisePropertyChanged(HealthPropertyName);
            }
        }

        public float? MaxHealth
        {
            get { return _maxHealth; }
            set
            {
                if (_maxHealth == value) return;
                _maxHealth = value;
                RaisePropertyChanged(MaxHealthPropertyName);
            }
        }

        public float? InitialHealth { get; set; }

        /// <summary>
        /// The health the ship's power is rated by; its Health unless set.
        /// </summary>
        [JsonIgnore]
        public float VirtualHealth
        {
            get { return _virtualHealth ?? Health; }
            set { _virtualHealth = value; }
        }

        public float Speed
        {
            get { return _speed; }
            set
            {
                if (InitialSpeed == null) InitialSpeed = value;
                _speed = value;
            }
        }

        public float? InitialSpeed { get; set; }
        public int Ram { get; set; }
        public float RelativePower { get; set; }

        /// <summary>
        /// How much faster the ship goes while it dashes.
        /// </summary>
        public float DashSpeedMultiplier { get; set; }
        public float Scale { get; set; }
        public float ScaleTime { get; set; }
        public int UnlockOrder { get; set; }

        public bool IsInvincible { get; set; }
        public bool NotPlayable { get; set; }
        public bool IsLostSpacecraft { get; set; }
        public bool IsExtraDlc { get; set; }
        public bool IsGold { get; set; }

        public Color32? OverrideColor { get; set; }
        public Color32? GoldColor { get; set; }
        public Color32? CurrentColor { get; set; }

        public Slots Slots { get; set; }
        public Arsenal Arsenal { get; set; }
        public Loadout Loadout { get; set; }

        public EnemyConfiguration EnemyConfiguration { get; set; }
        public EnemyFiringConfiguration EnemyFiringConfiguration { get; set; }

        [JsonIgnore]
        public BossData BossData { get; set; }

        [JsonIgnore]
        public HiveBossData HiveBossData { get; set; }

        public Spacecraft Clone()
        {
            return Cloner.Clone(this);
        }
    }
}
