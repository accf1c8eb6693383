/*
 * Records each appearance or action twice: once under a specific object name and once under its
 * broader type name. Each goes into its own appearance-and-action counter, which is created on
 * first access.
 */
namespace Assets.Scripts.System.Slam
{
    public class ObjectTypeAndDetailEventCounter
    {
        private ObjectAppearanceActionEventCounter _detailCounter;
        public ObjectAppearanceActionEventCounter DetailCounter
        {
            get { return _detailCounter ?? (_detailCounter = new ObjectAppearanceActionEventCounter()); }
            set { _detailCounter = value; }
        }

        private ObjectAppearanceActionEventCounter _typeCounter;
        public ObjectAppearanceActionEventCounter TypeCounter
        {
            get { return _typeCounter ?? (_typeCounter = new ObjectAppearanceActionEventCounter()); }
            set { _typeCounter = value; }
        }

        public ObjectTypeAndDetailEventCounter()
        {
        }

        /// <summary>
        /// Both counters are always incremented together, so when callers pass consistent pairs, a
        /// type's count equals the sum over its objects.
        /// </summary>
        public void DeclareAppearance(string obj, string type)
        {
            DetailCounter.DeclareExplicitAppearance(obj);
            TypeCounter.DeclareExplicitAppearance(type);
        }

        public void DeclareAction(string obj, string type)
        {
            DetailCounter.DeclareExplicitAction(obj);
            TypeCounter.DeclareExplicitAction(type);
        }

    }
}
