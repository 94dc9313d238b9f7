/*
 * Builds a grid of poem-type buttons from typeArray, adding one every 0.2 seconds. A button press
 * is routed to listContral through ChangeType, which also hides the poem content panel. Enabling
 * the window clears the grid and restarts the sequence; once the first button is in place it is
 * clicked automatically, so a type is selected without user input.
 */
using UnityEngine;
using System.Collections;

public class PoemListWindowContral : GlobalBase {
    public PoemTypeListContral listContral;
    public PoemContentContral contentContral;
    public UIGrid grid;
    public GameObject itemPrefab;
    private int maxDepth = 0;
    public string[] typeArray = new string[] { "1", "2", "3", "99", "0" };

    void RemoveGrid() {
        foreach (Transform childTrans in this.grid.GetChildList()) {
            DestroyImmediate(childTrans.gameObject);
        }

        grid.Reposition();

        maxDepth = Util.MaxDepth(grid.gameObject);
    }

    public virtual void AddToGrid(string type) {

        GameObject obj = (GameObject)GameObject.Instantiate(itemPrefab);
        Util.initGameObjectTransform(obj, grid.gameObject);
        Util.AddDepth(obj, maxDepth);

        // Each button reports its type back to ChangeType by name; the shared UIToggle group 60
        // makes the buttons mutually exclusive.
        obj.GetComponent<poemTypeButton>().target = this.gameObject;
        obj.GetComponent<poemTypeButton>().method = "ChangeType";
        obj.GetComponent<poemTypeButton>().Type = type;
        obj.GetComponent<UIToggle>().group = 60;

    }



    void OnEnable() {
        // Stopping first keeps two ShowList runs from adding buttons at the same time.
        StopAllCoroutines();
        ShowListContent();
        StartCoroutine("ShowList");
    }

    public void ChangeType(string param) {
        ShowListContent();
        Debug.Log(param);
        listContral.ChangeType(param);
    }

    public void ShowListContent() {
        contentContral.gameObject.SetActive(false);
    }

    void ShowPoemContent() {
        contentContral.gameObject.SetActive(true);
    }

    IEnumerator ShowList() {
        RemoveGrid();
        foreach (string type in typeArray) {
            AddToGrid(type);
            grid.Reposition();
            yield return new WaitForSeconds(0.2f);
            // The count is 1 only right after the first button is added, so only that button gets
            // clicked.
            if (grid.GetChildList().size == 1) {
                Debug.Log(grid.GetChildList().size);
                grid.GetChildList()[0].gameObject.SendMessage("OnClick");
            }
        }
    }

    void ShowPoemContent(Poem poem) {
        ShowPoemContent();
    }

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
