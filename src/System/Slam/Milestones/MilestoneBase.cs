/*
 * Base for milestones: it holds an Id taken from the runtime type, a type, dependency names, and a
 * goal, progress and completion flag that raise change notifications. SetMetrics stores the metric
 * database and calls the subclass's Register. Register binds metric objects through the Configure
 * variants, each of which subscribes obj_PropertyChanged. On a change, obj_PropertyChanged runs
 * the matching bindings, adopts any nonzero result as Progress, and writes that progress to the
 * Steam stat named by SteamPropId. Cleanup unsubscribes everything and resets the state so the
 * milestone can be registered again. Equality and hashing use Id alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Assets.Scripts.IOToolkit.ComponentModel;
using Assets.Scripts.System.Models.Levels;
using Assets.Scripts.System.Slam.Model;

namespace Assets.Scripts.System.Slam.Milestones
{
    public abstract class MilestoneBase : ObservableObject, IMilestone, IEquatable<MilestoneBase>
    {
        private float _progress;
        public const string ProgressPropertyName = "Progress";
        public const string IsCompletedPropertyName = "IsCompleted";
        /// <summary>
        /// Stats listed here are written to Steam as floats. All others are truncated to int.
        /// </summary>
        private static readonly string[] FloatStats = {"PlayTime"};
        protected virtual string SteamPropId { get; set; }


        private void ReportToSteam(float progress)
        {
            // Nothing is written for milestones without a goal, for missions, when Steam is not
            // initialized, or when progress is 0.
            if (!HasProgress || IsMission || !SteamManager.Initialized || progress == 0f) return;

            if (string.IsNullOrEmpty(SteamPropId)) return;

            if (FloatStats.Contains(SteamPropId))
                Steamworks.SteamUserStats.SetStat(SteamPropId, progress);
            else
                Steamworks.SteamUserStats.SetStat(SteamPropId, (int) progress);

            // Stats are stored only when progress exactly equals the goal: with a goal of 10,
            // storing happens at 10. Other values wait for a StoreStats call elsewhere, such as
            // SteamStatManager's.
            if (progress == Goal)
                Steamworks.SteamUserStats.StoreStats();
        }

        protected MilestoneBase(MilestoneType type)
        {
            Dependencies = new List<string>();
            // The Id is the concrete class name, so all instances of one class share an Id and
            // compare equal.
            Id = GetType().Name;
            Type = type;
        }

        public string Id { get; set; }

        public MilestoneType Type { get; protected set; }

        protected MetricDatabase CurrentMetrics { get; set; }

        public ICollection<string> Dependencies { get; protected set; }
        public bool IsMission { get; protected set; }

        private float _goal;

        public float Goal
        {
            get { return _goal; }
            // Any assignment, including 0 or -1, marks the milestone as having progress, which
            // lets ReportToSteam proceed.
            protected set
            {
                _goal = value;
                HasProgress = true;
            }
        }

        public float Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                // Unchanged values raise no notification.
                if (_progress == value) return;

                _progress = value;
                RaisePropertyChanged(ProgressPropertyName);
            }
        }

        public bool HasProgress { get; protected set; }

        private bool _isCompleted = false;

        public bool IsCompleted
        {
            get { return _isCompleted; }
            set
            {
                if (_isCompleted == value) return;

                _isCompleted = value;
                RaisePropertyChanged(IsCompletedPropertyName);
            }
        }

        public virtual bool IsUnlocked { get; set; }

        protected MilestoneBase WithDependency<T>()
        {
            // Dependencies are recorded by type name, the same form as Id. Returning this allows
            // chained calls.
            Dependencies.Add(typeof (T).Name);

            return this;
        }

        protected void Configure(INotifyPropertyChanged obj, PropertyChangedWithObjectEventHandler callback, string propName = null)
        {
            // The void callback is wrapped to return 0, so the dispatcher never changes Progress
            // from it. The callback must set Progress itself.
            _bindings.Add(new Binding
            {
                Object = obj,
                Callback = (s, a) => { callback(s, a); return 0; },
                PropertyName = propName
            });
            obj.PropertyChanged += obj_PropertyChanged;
        }


        protected void SafeConfigure(INotifyPropertyChanged obj, PropertyChangedWithObjectEventHandler callback, string propName = null)
        {
            _bindings.Add(new Binding
            {
                Object = obj,
                Callback = (s, a) => { if (CurrentMetrics != null) callback(s, a); return 0; },
                PropertyName = propName
            });
            obj.PropertyChanged += obj_PropertyChanged;
        }

        protected void ConfigureForProgress(INotifyPropertyChanged obj, PropertyChangedWithObjectForProgressEventHandler callback, string propName = null)
        {
            _bindings.Add(new Binding
            {
                Object = obj,
                Callback = callback,
                PropertyName = propName
            });
            obj.PropertyChanged += obj_PropertyChanged;
            // The callback is invoked once right away, so Progress reflects the values already in
            // the metrics.
            obj_PropertyChanged(obj, new PropertyChangedEventArgs(propName));
        }

        protected void SafeConfigureForProgress(INotifyPropertyChanged obj, PropertyChangedWithObjectForProgressEventHandler callback, string propName = null)
        {
            _bindings.Add(new Binding
            {
                Object = obj,
                Callback = (s, a) => CurrentMetrics == null ? Progress : callback(s, a),
                PropertyName = propName
            });
            obj.PropertyChanged += obj_PropertyChanged;
            obj_PropertyChanged(obj, new PropertyChangedEventArgs(propName));
        }

        private void obj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A binding with a null or empty property name matches every change on its object.
            var bindings = _bindings.Where(b => b.Object == sender)
                                    .Where(b => string.IsNullOrEmpty(b.PropertyName) || b.PropertyName == e.PropertyName)
                                    .ToList();

            foreach (var binding in bindings)
            {
                try
                {
                    var newProgress = binding.Callback(e, binding.Object);

                    // Zero means "no value", so a callback cannot reset Progress to 0. For
                    // example, Deaths at 0 leaves Progress as it was.
                    if (newProgress != 0f) Progress = newProgress;
                }
                catch (Exception)
                {
                }

                // This runs even when the callback threw, and reports the previous Progress.
                ReportToSteam(Progress);
            }
        }
        
        private readonly List<Binding> _bindings = new List<Binding>();

        public virtual void Register(MetricDatabase database)
        {
        }

        public void SetMetrics(MetricDatabase database)
        {
            // CurrentMetrics is set before Register, so the Safe variants run their callbacks
            // during the immediate initial call.
            CurrentMetrics = database;
            Register(database);
        }

        public virtual void Cleanup()
        {
            foreach (var b in _bindings)
            {
                // Each binding detaches the same handler. One subscription per Configure call
                // means one removal per binding.
                b.Object.PropertyChanged -= obj_PropertyChanged;
            }

            _bindings.Clear();

            CurrentMetrics = null;
            // The reset raises change notifications if Progress or IsCompleted were set.
            Progress = 0f;
            IsCompleted = false;
        }

        public override string ToString()
        {
            return string.Format("{0} - Unlocked:{1} - Completed:{2}", Id, IsUnlocked, IsCompleted);
        }

        /// <summary>
        /// Ties a notifying object, an optional property name and a callback that returns the new
        /// progress.
        /// </summary>
        private class Binding
        {
            public INotifyPropertyChanged Object { get; set; }
            public PropertyChangedWithObjectForProgressEventHandler Callback { get; set; }
            public string PropertyName { get; set; }
        }

        #region Equality
        public bool Equals(MilestoneBase other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Ids are compared by ordinal string equality. The object overload below also requires
            // an identical runtime type.
            return string.Equals(Id, other.Id);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((MilestoneBase) obj);
        }

        public override int GetHashCode()
        {
            // The hash uses only the Id, with 0 for a null Id, matching the equality above.
            return (Id != null ? Id.GetHashCode() : 0);
        }
        #endregion
    }
}
