// Stand-in for the Spine runtime's API: the animation state that SkeletonAnimation plays.
using System;
using System.Collections.Generic;

namespace Spine
{
    public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);
    public delegate void EndDelegate(AnimationState state, int trackIndex);
    public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

    public class EventData
    {
        public EventData(string name) { Name = name; }
        public string Name { get; }
    }

    public class Event
    {
        public Event(EventData data) { Data = data; }
        public EventData Data { get; }
    }

    // One animation of a skeleton: its name, length in seconds and keyed events.
    [Serializable]
    public class AnimationData
    {
        public string name;
        public float duration;
        public List<TimedEvent> events = new List<TimedEvent>();
    }

    [Serializable]
    public class TimedEvent
    {
        public string name;
        public float time;
    }

    public class AnimationState
    {
        private class TrackEntry
        {
            public AnimationData animation;
            public bool loop;
            public float time;
            public int loopCount;
        }

        private readonly SkeletonAnimation skeleton;
        private readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        internal AnimationState(SkeletonAnimation skeleton) { this.skeleton = skeleton; }

        public float TimeScale { get; set; } = 1f;

        public event CompleteDelegate Complete;
        public event EndDelegate End;
        public event EventDelegate Event;

        /// <summary>
        /// This returns nothing, unlike Spine's SetAnimation, which returns the new track entry;
        /// there is also no mixing from the old animation.
        /// </summary>
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            AnimationData animation = skeleton.animations.Find(a => a.name == animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));

            if (tracks.Remove(trackIndex)) End?.Invoke(this, trackIndex);
            tracks[trackIndex] = new TrackEntry { animation = animation, loop = loop };
        }

        // Drops every track without End (SkeletonAnimation.Reset).
        internal void Clear() { tracks.Clear(); }

        /// <summary>
        /// Time scaling happens in the SkeletonAnimation stub before this call, whereas Spine's own
        /// Update multiplies delta by TimeScale itself and fires events when the state is applied
        /// rather than here.
        /// </summary>
        internal void Update(float delta)
        {
            foreach (int index in new List<int>(tracks.Keys))
            {
                if (tracks.TryGetValue(index, out TrackEntry entry)) Advance(index, entry, delta);
            }
        }

        private bool IsCurrent(int index, TrackEntry entry)
        {
            return tracks.TryGetValue(index, out TrackEntry current) && current == entry;
        }

        // Fires the events passed, Complete at each loop's end, and End when a non-looping animation is done.
        // Stops as soon as a handler replaces or drops the entry.
        private void Advance(int index, TrackEntry entry, float delta)
        {
            float duration = entry.animation.duration;
            float last = entry.time;
            entry.time += delta;
            while (true)
            {
                bool loopEnds = entry.time >= duration;
                float until = loopEnds ? duration : entry.time;
                foreach (TimedEvent key in entry.animation.events)
                {
                    bool passed = key.time >= last && (loopEnds ? key.time <= until : key.time < until);
                    if (!passed) continue;
                    Event?.Invoke(this, index, new Spine.Event(new EventData(key.name)));
                    if (!IsCurrent(index, entry)) return;
                }
                if (!loopEnds) return;

                entry.loopCount++;
                Complete?.Invoke(this, index, entry.loopCount);
                if (!IsCurrent(index, entry)) return;

                if (!entry.loop)
                {
                    tracks.Remove(index);
                    End?.Invoke(this, index);
                    return;
                }
                if (duration <= 0f) { entry.time = 0f; return; }
                entry.time -= duration;
                last = 0f;
            }
        }
    }
}
