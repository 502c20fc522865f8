// Stand-in for the Spine animation runtime (Spine, Spine.Unity), which cannot be had here. The skeleton
// data is art, so it is a blank placeholder: a list of slot names, and every animation lasts one second.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Slot
    {
        public readonly string name;
        public Color color = new Color(1f, 1f, 1f);
        public Slot(string name) { this.name = name; }
        public void SetColor(Color color) => this.color = color;
    }

    public class Skeleton
    {
        readonly List<Slot> slots = new List<Slot>();
        public Skeleton(IEnumerable<string> slotNames) { foreach (string slotName in slotNames) slots.Add(new Slot(slotName)); }
        public Slot FindSlot(string slotName) => slots.Find(s => s.name == slotName);
        public void SetToSetupPose() { foreach (Slot slot in slots) slot.SetColor(new Color(1f, 1f, 1f)); }
    }

    public class TrackEntry
    {
        public string animationName;
        public float TrackTime;
        public bool IsComplete => TrackTime >= 1f;
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) =>
            tracks[trackIndex] = new TrackEntry { animationName = animationName };
        public void ClearTracks() => tracks.Clear();
        public TrackEntry GetCurrent(int trackIndex) => tracks.TryGetValue(trackIndex, out TrackEntry entry) ? entry : null;
        public void Update(float delta) { foreach (TrackEntry entry in tracks.Values) entry.TrackTime += delta; }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : MonoBehaviour
    {
        /// <summary>The placeholder skeleton data: its slot names.</summary>
        public List<string> slotNames = new List<string>();
        public float timeScale = 1f;
        Skeleton skeleton;
        AnimationState state;

        public Skeleton Skeleton => skeleton ??= new Skeleton(slotNames);
        public AnimationState AnimationState => state ??= new AnimationState();

        void Update() => AnimationState.Update(Time.deltaTime * timeScale);
    }
}
