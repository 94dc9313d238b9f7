/*
 * A poem-type tab. Setting Type renames the game object to the type and sets the label; a click
 * sends the stored type to target's method, but only when both target and method are set.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 诗词类型标签（"0"为我的录音），点击时把类型发给target的method
/// </summary>
public class poemTypeButton : MonoBehaviour {
    public GameObject target;
    public string method;
    public UILabel label;
    private string type;

    public string Type {
        get { return type; }
        set {
            type = value;
            this.gameObject.name = type;
            label.text = type.Equals("0") ? "我的录音" : type;
        }
    }

    void OnClick() {
        if (this.target != null && this.method != null && this.method != string.Empty) {
            target.SendMessage(method, type, SendMessageOptions.DontRequireReceiver);
        }
    }
}
