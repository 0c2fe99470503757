// Stand-in for the Unity engine's Animation, AnimationState, Animator and WrapMode: there are no clips;
// playing one by name starts its state from time 0, and the state's speed and time are the code's own.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Once = 1,
        Loop = 2
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float time = 0f;
    }

    public class Animation : Behaviour
    {
        private Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!m_states.TryGetValue(name, out state))
                {
                    state = new AnimationState();
                    state.name = name;
                    m_states[name] = state;
                }
                return state;
            }
        }

        public bool Play(string animation)
        {
            this[animation].time = 0f;
            return true;
        }

        internal override Object CloneValues()
        {
            Animation copy = (Animation)base.CloneValues();
            copy.m_states = new Dictionary<string, AnimationState>();
            return copy;
        }
    }

    public class Animator : Behaviour
    {
        private string m_state;

        public void Play(string stateName)
        {
            m_state = stateName;
        }
    }
}
