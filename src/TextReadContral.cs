/*
 * Follows the reading audio character by character. PlaySound collects the child labels and
 * restarts the clip. Each frame, Update maps the playback fraction to a label index and sends that
 * label to the receiver only when the index changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class SpellMatch {
    public int index;
    public string spell;
}

/// <summary>
/// 诗词朗读：挂在诗词内容的根上（同一物体上有朗读的AudioSource），子物体的UILabel为逐字的文字。
/// 播放时按朗读进度把正在读的字发给eventReciver的eventMethod，让文字跟着滚动。
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class TextReadContral : MonoBehaviour {
    public bool playSound = true;
    public GameObject eventReciver;
    public string eventMethod;

    private UILabel[] characters;
    private int nowIndex = -1;

    /// <summary>
    /// 从头朗读，playSound为false时静音（录音或回放录音时文字照样跟着走）
    /// </summary>
    public void PlaySound() {
        // Labels are taken in hierarchy order, which is the order in which they are reported.
        characters = GetComponentsInChildren<UILabel>();
        // Starting at -1 makes the first frame after a restart always report, even for index 0.
        nowIndex = -1;
        audio.mute = !playSound;
        audio.Stop();
        audio.Play();
    }

    // Update is called once per frame
    void Update () {
        if (!audio.isPlaying || characters == null || characters.Length == 0) {
            return;
        }
        // Example: 20 labels, a 10 s clip and time 3.7 s give 3.7/10*20 = 7.4, so index 7; the
        // clamp keeps the very end of the clip on the last label.
        int index = Mathf.Clamp((int)(audio.time / audio.clip.length * characters.Length), 0, characters.Length - 1);
        if (index != nowIndex) {
            nowIndex = index;
            if (eventReciver != null) {
                eventReciver.SendMessage(eventMethod, characters[index].gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
