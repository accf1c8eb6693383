/*
 * Persists a metric database through the encrypted generic storage and keeps two copies: one whose
 * file name has a "Steam" prefix and one without it. Loading tries the prefixed file, then falls
 * back to the plain one, then to a new empty database; saving writes both files. Every call ends
 * by pointing Path back at the prefixed file, which the next call relies on.
 */
using System;
using Assets.Scripts.IOToolkit.Storage;
using Assets.Scripts.System.Slam.Model;
using Assets.Scripts.System.Storage;

namespace Assets.Scripts.System.Storage
{
    public class MetricsDatabaseStorage : GenericCryptoDataStorage<MetricDatabase>
    {
        private readonly string _basePath;
        private readonly string _fileName;

        protected MetricsDatabaseStorage(string basePath, string fileName) : base(basePath + "Steam"+fileName)
        {
            _basePath = basePath;
            _fileName = fileName;
        }

        /// <summary>
        /// A null result is turned into an exception so that it also takes the fallback route. When
        /// the recursive call fails, Path equals the plain file, so it returns a new database; this
        /// ends the recursion after two attempts.
        /// </summary>
        public override MetricDatabase Load()
        {
            try
            {
                var loaded = base.Load();
                if (loaded == null) throw new Exception();
                return loaded;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.Log( "Error Reading File on " + Path+ " ---Error:\n" + e);
                var nextPath = _basePath + _fileName;
                if (Path == nextPath) return new MetricDatabase();
                Path = nextPath;
                return Load();
            }
            finally
            {
                SetPlatPath();
            }
        }

        private void SetPlatPath()
        {
            Path = _basePath + "Steam" + _fileName;
        }

        /// <summary>
        /// A failure on each write is swallowed separately, so if one file cannot be written the
        /// other is still attempted.
        /// </summary>
        public override void Save(MetricDatabase data)
        {
            try
            {
                base.Save(data);
            }
            catch (Exception)
            {
            }
            try
            {
                Path = _basePath + _fileName;
                base.Save(data);
            }
            catch (Exception)
            {
                //ignored
            }
            finally
            {
                SetPlatPath();
            }
        }
    }

    public class GlobalMetricsDatabaseStorage : MetricsDatabaseStorage
    {
        public GlobalMetricsDatabaseStorage()
            : base(UnityEngine.Application.persistentDataPath + "/", "stellarnet.json")
        {
        }
    }

    public class RunMetricsDatabaseStorage : MetricsDatabaseStorage
    {
        public RunMetricsDatabaseStorage()
            : base(UnityEngine.Application.persistentDataPath + "/", "run.json")
        {
        }
    }
}
