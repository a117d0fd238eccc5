// Stand-in for the Spine runtime (Spine) and its Unity renderer (Spine.Unity), not Spine itself:
// nothing is drawn; an animation set on a track runs for a fixed length and then raises the
// "stop" event, as the game's star animations do.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Spine
{
    public class EventData
    {
        public EventData(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    public class Event
    {
        public Event(EventData data)
        {
            Data = data;
        }

        public EventData Data { get; }
    }

    public class TrackEntry
    {
        public const float Length = 1f;
        readonly int trackIndex;
        readonly bool loop;
        float time;

        internal TrackEntry(int trackIndex, bool loop)
        {
            this.trackIndex = trackIndex;
            this.loop = loop;
        }

        public event AnimationState.EventDelegate Event;

        internal void Update(AnimationState state, float delta)
        {
            if (time >= Length)
            {
                return;
            }
            time += delta;
            if (time >= Length)
            {
                Event?.Invoke(state, trackIndex, new Event(new EventData("stop")));
                if (loop)
                {
                    time -= Length;
                }
            }
        }
    }

    public class AnimationState
    {
        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        /// <summary>
        /// The name is ignored, and each entry lasts Length seconds and fires "stop" at its end.
        /// Spine instead plays the skeleton's named animation with its own length and keyed events,
        /// and throws on an unknown name.
        /// </summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry(trackIndex, loop);
            tracks[trackIndex] = entry;
            return entry;
        }

        public void Update(float delta)
        {
            foreach (TrackEntry entry in tracks.Values.ToArray())
            {
                entry.Update(this, delta);
            }
        }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();

        void Update()
        {
            AnimationState.Update(Time.deltaTime);
        }
    }
}
