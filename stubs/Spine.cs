// Stand-in for the Spine runtime (Spine, Spine.Unity): one animation track whose timing comes
// from the skeleton data that the scene gives. Written from the scripts' calls.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public delegate void StartDelegate(AnimationState state, int trackIndex);

	public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

	public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);

	/// <summary>An animation's length and its named events with their times.</summary>
	public class Animation
	{
		public float duration = 1f;
		public Dictionary<string, float> events = new Dictionary<string, float>();
	}

	public class Event
	{
		readonly string mName;

		public Event(string name)
		{
			mName = name;
		}

		public override string ToString()
		{
			return mName;
		}
	}

	public class AnimationState
	{
		readonly Dictionary<string, Animation> mData;
		string mCurrent;
		bool mLoop;
		bool mFinished;
		float mTime;
		int mLoops;
		int mEntry;

		public event StartDelegate Start;
		public event CompleteDelegate Complete;
		public event EventDelegate Event;

		public AnimationState(Dictionary<string, Animation> data)
		{
			mData = data;
		}

		public void SetAnimation(int trackIndex, string animationName, bool loop)
		{
			mCurrent = animationName;
			mLoop = loop;
			mFinished = false;
			mTime = 0f;
			mLoops = 0;
			mEntry++;
			Start?.Invoke(this, trackIndex);
		}

		/// <summary>Fires the events passed in this time, then Complete at the end (each loop for a looping animation).</summary>
		internal void Update(float delta)
		{
			if (mCurrent == null || mFinished || delta <= 0f)
			{
				return;
			}
			int entry = mEntry;
			Animation animation = mData.TryGetValue(mCurrent, out Animation found) ? found : new Animation();
			float from = mTime;
			mTime += delta;
			foreach (KeyValuePair<string, float> e in animation.events)
			{
				if (e.Value >= from && e.Value < mTime)
				{
					Event?.Invoke(this, 0, new Event(e.Key));
					if (entry != mEntry)
					{
						return;
					}
				}
			}
			if (mTime >= animation.duration)
			{
				mLoops++;
				mFinished = !mLoop;
				mTime -= mLoop ? animation.duration : 0f;
				Complete?.Invoke(this, 0, mLoops);
			}
		}

		public override string ToString()
		{
			return mCurrent;
		}
	}
}

namespace Spine.Unity
{
	public class SkeletonAnimation : MonoBehaviour
	{
		public Dictionary<string, Animation> skeletonData = new Dictionary<string, Animation>();
		public AnimationState state;

		void Awake()
		{
			state = new AnimationState(skeletonData);
		}

		void Update()
		{
			state.Update(Time.deltaTime);
		}
	}
}
