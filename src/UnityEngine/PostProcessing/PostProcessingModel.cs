/*
 * Serializable base for post-processing settings, with an enabled flag that runs validation when
 * it is switched on.
 */
using System;

namespace UnityEngine.PostProcessing
{
    [Serializable]
    public abstract class PostProcessingModel
    {
        [SerializeField]
        // ReSharper disable once InconsistentNaming
        [GetSet("enabled")]
        private bool m_Enabled;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                m_Enabled = value;

                // OnValidate runs only when enabling, never when disabling, and the base version
                // does nothing.
                if (value)
                    OnValidate();
            }
        }

        public abstract void Reset();

        public virtual void OnValidate()
        {
        }
    }
}
