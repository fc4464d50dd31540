using UnityEngine;
using System.Collections;

/// <summary>
/// Extend the animation functionality
/// </summary>
public static class AnimationExtension
{

	/// <summary>
	/// Check if this animation has the clip
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	public static bool HasClip (this Animation animation, string name)
	{
		if (animation == null) {
			return false;
		}
		return animation.GetClip (name) != null;
	}

	public static bool PlayExt (this Animation animation)
	{
		if (animation == null) {
			return false;
		}
		return animation.Play ();
	}

	/// <summary>
	/// Walks up from the animation's transform to the first CharactorHolder. Returns it only when
	/// that holder's own Animation is this one. Finding a holder that owns another animation stops
	/// the search with null.
	/// </summary>
	private static CharactorHolder FindHolder (Animation animation)
	{
		Transform trans = animation.transform;
		CharactorHolder holder = null;
		while (true) {
			if (trans == null) {
				return null;
			}
			holder = trans.GetComponent<CharactorHolder> ();
			if (holder != null) {
				if (holder.GetComponent<Animation> () == animation) {
					return holder;
				} else {
					return null;
				}
			}
			trans = trans.parent;
		}
	}

	/// <summary>
	/// Checks and load clip
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	private static void CheckAndLoadClip (Animation animation, string name)
	{
		if (string.IsNullOrEmpty (name)) {
			UnityEngine.Debug.LogError ("CheckAndLoadClip name is empty...");
			return;
		}
		if (animation == null) {
			return;
		}
		// With a holder, clip stays null here, so nothing is added in that branch.
		if (!animation.HasClip (name)) {
			AnimationClip clip = null;
			CharactorHolder holder = FindHolder (animation);
			if (holder != null) {
				if (clip != null) { 
					animation.AddClip (clip, name);
				}
			} else {
				// For example, "uiani_open" loads "uiani_open" and registers it as "uiani_open". A plain
				// "open" loads "uiani_open" and registers it as "open".
				if (name.Contains ("uiani_")) {
					clip = ModelAssetManager.Singleton.GetAnimationClip (name);
					animation.AddClip (clip, name);
				} else {
					clip = ModelAssetManager.Singleton.GetAnimationClip ("uiani_" + name);
					animation.AddClip (clip, name);
				}
			}
		}
	}

	/// <summary>
	/// Plays the ext check load the clip
	/// </summary>
	/// <returns><c>true</c>, if ext was played, <c>false</c> otherwise.</returns>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	public static bool PlayExt (this Animation animation, string name)
	{
		if (animation == null) {
			return false;
		}
		CheckAndLoadClip (animation, name);
		return animation.Play (name);
	}
	/// <summary>
	/// Plays the ext.
	/// </summary>
	/// <returns><c>true</c>, if ext was played, <c>false</c> otherwise.</returns>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="mode">Mode.</param>
	public static bool PlayExt (this Animation animation, string name, PlayMode mode)
	{
		if (animation == null) {
			return false;
		}
		CheckAndLoadClip (animation, name);
		return animation.Play (name, mode);
	}

	/// <summary>
	/// Plays the queued ext.
	/// </summary>
	/// <returns><c>true</c>, if queued ext was played, <c>false</c> otherwise.</returns>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	public static bool PlayQueuedExt (this Animation animation, string name)
	{
		if (animation == null) {
			return false;
		}
		CheckAndLoadClip (animation, name);
		return animation.PlayQueued (name);
	}

	/// <summary>
	/// Plays the queued ext.
	/// </summary>
	/// <returns><c>true</c>, if queued ext was played, <c>false</c> otherwise.</returns>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="queue">Queue.</param>
	public static bool PlayQueuedExt (this Animation animation, string name, QueueMode queue)
	{
		if (animation == null) {
			return false;
		}
		CheckAndLoadClip (animation, name);
		return animation.PlayQueued (name, queue);
	}

	/// <summary>
	/// Plays the queued ext.
	/// </summary>
	/// <returns><c>true</c>, if queued ext was played, <c>false</c> otherwise.</returns>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="queue">Queue.</param>
	/// <param name="mode">Mode.</param>
	public static bool PlayQueuedExt (this Animation animation, string name, QueueMode queue, PlayMode mode)
	{
		if (animation == null) {
			return false;
		}
		CheckAndLoadClip (animation, name);
		return animation.PlayQueued (name, queue, mode);
	}

	/// <summary>
	/// Crosses the fade ext.
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	public static void CrossFadeExt (this Animation animation, string name)
	{
		if (animation == null) {
			return;
		}
		CheckAndLoadClip (animation, name);
		animation.CrossFade (name);
	}

	/// <summary>
	/// Crosses the fade ext.
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="fadeLength">Fade length.</param>
	public static void CrossFadeExt (this Animation animation, string name, float fadeLength)
	{
		if (animation == null) {
			return;
		}
		CheckAndLoadClip (animation, name);
		animation.CrossFade (name, fadeLength);
	}

	/// <summary>
	/// Crosses the fade ext.
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="fadeLength">Fade length.</param>
	/// <param name="mode">Mode.</param>
	public static void CrossFadeExt (this Animation animation, string name, float fadeLength, PlayMode mode)
	{
		if (animation == null) {
			return;
		}
		CheckAndLoadClip (animation, name);
		animation.CrossFade (name, fadeLength, mode);
	}

	/// <summary>
	/// Crosses the fade queued ext.
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	public static void CrossFadeQueuedExt (this Animation animation, string name)
	{
		if (animation == null) {
			return;
		}
		CheckAndLoadClip (animation, name);
		animation.CrossFadeQueued (name);
	}

	/// <summary>
	/// Crosses the fade queued ext.
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="fadeLength">Fade length.</param>
	public static void CrossFadeQueuedExt (this Animation animation, string name, float fadeLength)
	{
		if (animation == null) {
			return;
		}
		CheckAndLoadClip (animation, name);
		animation.CrossFadeQueued (name, fadeLength);
	}

	/// <summary>
	/// Crosses the fade queued ext.
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="fadeLength">Fade length.</param>
	/// <param name="queue">Queue.</param>
	public static void CrossFadeQueuedExt (this Animation animation, string name, float fadeLength, QueueMode queue)
	{
		if (animation == null) {
			return;
		}
		CheckAndLoadClip (animation, name);
		animation.CrossFadeQueued (name, fadeLength, queue);
	}

	/// <summary>
	/// Crosses the fade queued ext.
	/// </summary>
	/// <param name="animation">Animation.</param>
	/// <param name="name">Name.</param>
	/// <param name="fadeLength">Fade length.</param>
	/// <param name="queue">Queue.</param>
	/// <param name="mode">Mode.</param>
	public static void CrossFadeQueuedExt (this Animation animation, string name, float fadeLength, QueueMode queue, PlayMode mode)
	{
		if (animation == null) {
			return;
		}
		CheckAndLoadClip (animation, name);
		animation.CrossFadeQueued (name, fadeLength, queue, mode);
	}

	public static int GetClipCountExt (this Animation animation)
	{
		if (animation == null) {
			return 0;
		}
		// Animations owned by a holder report the holder's dependency list count instead of the
		// clips attached to the component.
		CharactorHolder holder = FindHolder (animation);
		if (holder != null) {
			return holder.aniDic.depAnimList.Count;
		} else {
			return animation.GetClipCount ();
		}
	}

	public static AnimationClip GetClipExt (this Animation animation, string name)
	{
		if (animation == null) {
			return null;
		}
		// Returns null for an empty name before CheckAndLoadClip can log an error.
		if (string.IsNullOrEmpty (name)) {
			return null;
		}
		CheckAndLoadClip (animation, name);
		return animation.GetClip (name);
	}

	
}
