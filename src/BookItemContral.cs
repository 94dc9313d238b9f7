/*
 * Holds one book for a selectable list item. Assigning Data picks a cover sprite from the book's
 * Id, renames the object and puts its toggle into group 50. SendBookData forwards the book to a
 * configured receiver, and SetChoose plays the forward or reverse animation according to the
 * toggle state.
 */
using UnityEngine;

public class BookItemContral : MonoBehaviour {
    public UILabel nameLabel;
    public UISprite back;

    //显示对象
    public GameObject target;
    public string method;

    public AnimBase anim;

    Book data;

    public Book Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;

            // A null book is stored, but the setter returns before touching the sprite, the name
            // or the toggle, so the item keeps its previous look.
            if (data == null)
            {
                return;
            }

            // Only Ids 2 to 5 have a sprite here; any other Id leaves back.spriteName as it was.
            // For example, Id 1 keeps the prefab's sprite.
            if (data.Id == 2)
            {
                back.spriteName = "人教版一年级上册";
            }
            else if (data.Id == 3)
            {
                back.spriteName = "人教版一年级下册";
            }
            else if (data.Id == 4)
            {
                back.spriteName = "苏教版一年级上册";
            }
            else if (data.Id == 5)
            {
                back.spriteName = "苏教版一年级下册";
            }

            this.name = data.Id.ToString();
            // Items sharing a nonzero UIToggle group act as a radio set, so choosing one book
            // clears the others.
            this.GetComponent<UIToggle>().group = 50;
        }
    }

    public void SendBookData()
    {
        // An empty method name skips the call. A receiver missing on target is ignored because of
        // DontRequireReceiver.
        if (target != null && method != string.Empty)
        {
            target.SendMessage(this.method, Data, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void SetChoose()
    {
        UIToggle toggle = this.GetComponent<UIToggle>();
        if (toggle.value)
        {
            anim.PlayAnim();
        }
        else
        {
            anim.PlayBackAnim();
        }
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
