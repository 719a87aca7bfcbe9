using UnityEngine;

namespace ValtaLin
{
    /// <summary>
    /// Inherit from this base class to create a singleton.
    /// e.g. public class MyClassName : Singleton<MyClassName> {}
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        // Check to see if we're about to be destroyed.
        private static bool m_ShuttingDown = false;
        /// <summary>
        /// Statics of a generic class exist per closed type, so each T has its own instance, lock
        /// and flag.
        /// </summary>
        private static object m_Lock = new object();
        private static T m_Instance;

        private bool destroyFromAwake = false;
        private bool destroyFromReset = false;
        
        public static bool ShuttingDown
        {
            get
            {
                return m_ShuttingDown;
            }
        }
        
        /// <summary>
        /// Access singleton instance through this propriety.
        /// </summary>
        public static T Instance
        {
            get
            {
                // Nothing in this class clears the flag, so Instance stays null for the rest of
                // the run once it is set.
                if (m_ShuttingDown)
                {
                    Debug.LogWarning("[Singleton] Instance '" + typeof(T) + "' already destroyed. Returning null.");
                    return null;
                }

                lock (m_Lock)
                {
                    // A destroyed Unity object compares equal to null, so after Reset the next
                    // access finds or creates a fresh instance.
                    if (m_Instance == null)
                    {
                        // Search for existing instance.
                        m_Instance = (T)FindObjectOfType(typeof(T));

                        // Create new instance if one doesn't already exist.
                        if (m_Instance == null)
                        {
                            // Need to create a new GameObject to attach the singleton to.
                            var singletonObject = new GameObject();
                            m_Instance = singletonObject.AddComponent<T>();
                            singletonObject.name = typeof(T).ToString() + " (Singleton)";
                            
                            // Make instance persistent.
                            DontDestroyOnLoad(singletonObject);
                        }
                    }

                    return m_Instance;
                }
            }
        }

        protected virtual void Awake()
        {
            // Instance resolves to the first object found, so any later copy destroys itself. Its
            // flag keeps its OnDestroy from marking shutdown.
            if (Instance != this)
            {
                destroyFromAwake = true;
                Destroy(gameObject);
            }
            else
                DontDestroyOnLoad(gameObject);
        }

        private void OnApplicationQuit()
        {
            m_ShuttingDown = true;
        }

        protected virtual void OnDestroy()
        {
            // Any destroy not started by Awake or Reset is treated as shutdown.
            if (!destroyFromAwake && !destroyFromReset)
            {
                m_ShuttingDown = true;
            }
            destroyFromReset = false;
        }

        public virtual void Reset()
        {
            // The editor sends Reset too, on adding or resetting the component; Destroy fails there.
            if (!Application.isPlaying)
                return;
            destroyFromReset = true;
            Destroy(gameObject);
        }
    }
}
