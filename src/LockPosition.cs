/*
 * Holds this object's local position fixed on the X axis, the Y axis or both, leaving z alone. It
 * rewrites the position every frame or on each enable, and also on demand through Custom. The held
 * values come from the inspector until Start replaces them with the object's starting local
 * position.
 */
using UnityEngine;

public class LockPosition : MonoBehaviour
{
    public enum Direction
    {
        X,
        Y,
        All
    }
    public enum Type
    {
        OnEnable,
        Update
    }

    public LockPosition.Direction dir = Direction.X;
    /// <summary>
    /// -1 means that axis has no value to hold, so an axis whose captured position is exactly -1 is
    /// never locked.
    /// </summary>
    public float x = -1;
    public float y = -1;
    public LockPosition.Type type= Type.Update;

	// Use this for initialization
	void Start ()
    {
        // Overwrites the inspector values, so the object is held where it sits when Start runs.
        x = this.transform.localPosition.x;
        y = this.transform.localPosition.y;
	}
    public void Custom()
    {
        // All writes only when both axes have a value; if either is -1, neither axis changes.
        if (dir==LockPosition.Direction.All&&x!=-1&&y!=-1)
        {
            this.transform.localPosition = new Vector3(x, y, this.transform.localPosition.z);
        }
        if (dir == LockPosition.Direction.X && x != -1)
        {
            this.transform.localPosition = new Vector3(x, this.transform.localPosition.y, this.transform.localPosition.z);
        }
        if (dir == LockPosition.Direction.Y && y != -1)
        {
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, y, this.transform.localPosition.z);
        }
    }
    void OnEnable()
    {
        if (type == Type.OnEnable)
        {
            // OnEnable runs before Start on the first enable, so that first call uses the
            // inspector values of x and y; later enables use the captured start position.
            if (dir == LockPosition.Direction.All && x != -1 && y != -1)
            {
                this.transform.localPosition = new Vector3(x, y, this.transform.localPosition.z);
            }
            if (dir == LockPosition.Direction.X && x != -1)
            {
                this.transform.localPosition = new Vector3(x, this.transform.localPosition.y, this.transform.localPosition.z);
            }
            if (dir == LockPosition.Direction.Y && y != -1)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, y, this.transform.localPosition.z);
            }   
        }
    }

	// Update is called once per frame
	void Update ()
    {
        if (type == Type.Update)
        {
            if (dir == LockPosition.Direction.All && x != -1 && y != -1)
            {
                this.transform.localPosition = new Vector3(x, y, this.transform.localPosition.z);
            }
            if (dir == LockPosition.Direction.X && x != -1)
            {
                this.transform.localPosition = new Vector3(x, this.transform.localPosition.y, this.transform.localPosition.z);
            }
            if (dir == LockPosition.Direction.Y && y != -1)
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, y, this.transform.localPosition.z);
            }   
        }
	}
}
