using UnityEngine.UI;
using UnityEngine;

namespace EasyMobile
{
    public enum ClipPlayerScaleMode
    {
        None,
        AutoHeight,
        AutoWidth,
    }
    /// <summary>
    /// Plays an AnimatedClip. Play defaults to no delay and looping, so a single pass needs loop
    /// set to false.
    /// </summary>
    public interface IClipPlayer
    {
        /// <summary>
        /// Gets or sets the scale mode.
        /// </summary>
        /// <value>The scale mode.</value>
        ClipPlayerScaleMode ScaleMode { get; set; }

        /// <summary>
        /// Play the specified clip.
        /// </summary>
        /// <param name="clip">Clip.</param>
        /// <param name="startDelay">Start delay.</param>
        /// <param name="loop">If set to <c>true</c> loop.</param>
        void Play(AnimatedClip clip, float startDelay = 0f, bool loop = true);
        void Pause();
        void Resume();
        void Stop();
    }
}
