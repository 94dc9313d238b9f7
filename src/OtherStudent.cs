/*
 * Shows a student's name and a sex-dependent icon whenever the Student property is assigned.
 */
using UnityEngine;

public class OtherStudent : MonoBehaviour {

	Student student;
    public UISprite iconSprite;
    public UILabel nameLabel;

	public Student Student {
		get {
			return this.student;
		}
		set {
			student = value;
		    if (nameLabel != null)
		    {
                nameLabel.text = student.Name;
		    }
            if (iconSprite != null)
            {
                // Sex "F" picks the first sprite name; any other value falls to the second.
                if (student.Sex == "F")
                {
                    iconSprite.spriteName = "会员logo-女";
                }
                else
                {
                    iconSprite.spriteName = "会员logo-男";
                }
                iconSprite.MakePixelPerfect();
            }
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

}
