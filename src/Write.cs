/*
 * Captures handwriting strokes inside a screen rectangle derived from a BoxCollider and draws them
 * live as VectorLines. Strokes are stored per student and character in a SimpleSQL WriteData
 * table, and saved strokes can be replayed point by point. Update records mouse or first-touch
 * input into linePointss, a [stroke, point] grid. SaveWrite serializes that grid with
 * BinaryFormatter, and ReadLastWrite or HisItemClick deserialize it back and start the
 * ReWriteFunction coroutine. One of the Init methods or ResetRect must set rect and isInit before
 * drawing works; until then Update keeps calling ResetRect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleSQL;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class Write : MonoBehaviour {
    public Material lineMaterial;
    public Color writeColor = Color.green;

    // Maximum number of points to allow in the line.  This number is used to allocate enough memory to the line so that
    // it doesn't ever reallocate and cause a hitch

    //笔画数
    public int maxPoints = 1000;
    /// <summary>
    /// Number of rows in linePointss. Row 0 is never written, because nowSort is incremented before
    /// each stroke, and new strokes are refused once nowSort reaches maxBi - 1. The default of 50
    /// therefore allows 49 strokes.
    /// </summary>
    public int maxBi = 50;
    private Vector2 previousPosition;

    //上个点的位置
    public float lineWidth = 4.0f;
    //画笔粗细

    //移动最小像素量，小于这个值则不画
    public float minPixelMove = 5.0f;
    /// <summary>
    /// Squared threshold, so moves can be tested against sqrMagnitude without a square root; 5
    /// pixels gives 25.
    /// </summary>
    private float sqrMinPixelMove;


    //是否可以画
    private bool canDraw = false;


    //动态画的点
    private Vector2[] linePoints;

    //静态画的点
    Vector2Serializable[,] linePointss;
    /// <summary>
    /// Stroke currently being drawn. Its point buffer is linePoints, which Update fills in step
    /// with row nowSort of linePointss.
    /// </summary>
    VectorLine line = null;
    //动态画线
    List<VectorLine> lines = null;
    //当前的动态线
    List<VectorLine> relines = null;
    //回放画线
    int lineIndex = 0;
    //当前线上点索引

    Rect zeroRect = new Rect(0, 0, 0, 0);
    Vector3 area;
    public Rect rect;
    /// <summary>
    /// Target seconds per replayed point in ReWriteFunction.
    /// </summary>
    public float speed = 0.1f;
    /// <summary>
    /// Row of linePointss for the stroke in progress. It starts at 0, is incremented before each
    /// new stroke, and also counts the strokes rebuilt during a replay.
    /// </summary>
    int nowSort = 0;
    int loadSort = 0;

    /// <summary>
    /// True once rect has been computed. While it is false, Update recomputes rect every frame and
    /// draws nothing.
    /// </summary>
    public bool isInit = false;

    public GameObject target;
    public string message;

    public SimpleSQLManager sqlManager;
    public Character character;

    public string nowId;
    public string picPath;

    public UIGrid grid;
    public GameObject writeHisItem;

    /// <summary>
    /// Unscaled line width kept from OnEnable, so each rect recalculation scales lineWidth from it
    /// and never from an already scaled value.
    /// </summary>
    public float tlineWidth;

    /// <summary>
    /// Captured in OnEnable. Update compares its width and height with the current screen to decide
    /// whether to call ResetRect.
    /// </summary>
    public Resolution lastResolution;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Setup runs only while isInit is false, for example on first enable or after Hide. Platform
    /// code "1" or "2" puts pictures under the temporary cache path and any other code under the
    /// data path, creating the folder if it is absent. Setup then allocates the stroke grid and
    /// line lists and precomputes the squared move threshold. It also keeps the unscaled width and
    /// makes sure the WriteData table exists.
    /// </summary>
    void OnEnable()
    {
        if (!isInit)
        {
            lastResolution = Screen.currentResolution;
            if (Util.getSystemType().Equals("2"))
            {
                picPath = Path.Combine(Application.temporaryCachePath, "writePic");
            }
            else if (Util.getSystemType().Equals("1"))
            {
                picPath = Path.Combine(Application.temporaryCachePath, "writePic");
            }
            else
            {
                picPath = Path.Combine(Application.dataPath, "writePic");
            }
            if (!Directory.Exists(picPath))
            {
                Directory.CreateDirectory(picPath);
            }
            
            linePointss = new Vector2Serializable[maxBi, maxPoints];
            lines = new List<VectorLine>();
            relines = new List<VectorLine>();

            sqrMinPixelMove = minPixelMove * minPixelMove;
            tlineWidth = lineWidth;


            sqlManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<SimpleSQLManager>();
            sqlManager.CreateTable<WriteData>();
        }
    }


    void OnPress(bool isPress)
    {
        // On release, the configured target receives message with no argument; a missing receiver
        // is tolerated.
        if (!isPress && target != null)
        {
            target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
    }

    //隐藏
    public void Hide()
    {
        // Clearing isInit makes the next OnEnable repeat setup and makes Update recompute rect.
        isInit = false;
    }

    //手动初始化Rect
    public void InitRect(Character c)
    {
        // rect is centred on the screen point of the collider centre, with the collider size
        // scaled by screen-to-design resolution and by localScale. For example, a 400-wide
        // collider on a screen twice the design width with scale 1 gives an 800-pixel rect
        // starting 400 left of centre. Line width scales the same way, so 4 becomes 8. Without a
        // UI camera isInit is cleared, and Update retries through ResetRect.
        character = c;
        if (UICamera.currentCamera != null)
        {

            area = UICamera.currentCamera.WorldToScreenPoint(gameObject.transform.TransformPoint(GetComponent<BoxCollider>().center));

            float resolutionHeightScale = float.Parse(Screen.height.ToString()) / GlobalStaticParameter.GLOBAL_RESOLUTION_HEIGHT;
            float resolutionWidthScale = float.Parse(Screen.width.ToString()) / GlobalStaticParameter.GLOBAL_RESOLUTION_WIDTH;
            rect = new Rect(area.x - GetComponent<BoxCollider>().size.x / 2 * resolutionWidthScale * gameObject.transform.localScale.x,
                            area.y - GetComponent<BoxCollider>().size.y / 2 * resolutionHeightScale * gameObject.transform.localScale.y,
                            GetComponent<BoxCollider>().size.x * resolutionWidthScale * gameObject.transform.localScale.x,
                            GetComponent<BoxCollider>().size.y * resolutionHeightScale * gameObject.transform.localScale.y);
            
            isInit = true;
            lineWidth = resolutionWidthScale * tlineWidth;

            if (Util.getSystemType().Equals("2"))
            {
                picPath = Path.Combine(Application.temporaryCachePath, "writePic");
            }
            else if (Util.getSystemType().Equals("1"))
            {
                picPath = Path.Combine(Application.temporaryCachePath, "writePic");
            }
            else
            {
                picPath = Path.Combine(Application.dataPath, "writePic");
            }
            
            sqlManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<SimpleSQLManager>();
            sqlManager.CreateTable<WriteData>();
        }
        else
        {
            isInit = false;
        }
    }

    //无人物初始化书写
    public void InitRectWithOutCharacter()
    {
        // Uses the same computation as InitRect but does not set character, and runs only when not
        // yet initialized. Calling it while initialized clears isInit instead, so the next Update
        // rebuilds rect through ResetRect.
        if (UICamera.currentCamera != null && !isInit)
        {

            area = UICamera.currentCamera.WorldToScreenPoint(gameObject.transform.TransformPoint(GetComponent<BoxCollider>().center));

            float resolutionHeightScale = float.Parse(Screen.height.ToString()) / GlobalStaticParameter.GLOBAL_RESOLUTION_HEIGHT;
            float resolutionWidthScale = float.Parse(Screen.width.ToString()) / GlobalStaticParameter.GLOBAL_RESOLUTION_WIDTH;
            rect = new Rect(area.x - GetComponent<BoxCollider>().size.x / 2 * resolutionWidthScale * gameObject.transform.localScale.x,
                            area.y - GetComponent<BoxCollider>().size.y / 2 * resolutionHeightScale * gameObject.transform.localScale.y,
                            GetComponent<BoxCollider>().size.x * resolutionWidthScale * gameObject.transform.localScale.x,
                            GetComponent<BoxCollider>().size.y * resolutionHeightScale * gameObject.transform.localScale.y);
            
            isInit = true;
            lineWidth = resolutionWidthScale * tlineWidth;
            if (Util.getSystemType().Equals("2"))
            {
                picPath = Path.Combine(Application.temporaryCachePath, "writePic");
            }
            else if (Util.getSystemType().Equals("1"))
            {
                picPath = Path.Combine(Application.temporaryCachePath, "writePic");
            }
            else
            {
                picPath = Path.Combine(Application.dataPath, "writePic");
            }
            sqlManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<SimpleSQLManager>();
            sqlManager.CreateTable<WriteData>();
        }
        else
        {
            isInit = false;
        }
    }

    //重置书写范围
    public void ResetRect()
    {
        // Recomputes rect and line width with the InitRect formula, without touching picPath or
        // the database. With no UI camera it leaves all state unchanged.
        if (UICamera.currentCamera != null)
        {

            area = UICamera.currentCamera.WorldToScreenPoint(gameObject.transform.TransformPoint(GetComponent<BoxCollider>().center));
            float resolutionHeightScale = float.Parse(Screen.height.ToString()) / GlobalStaticParameter.GLOBAL_RESOLUTION_HEIGHT;
            float resolutionWidthScale = float.Parse(Screen.width.ToString()) / GlobalStaticParameter.GLOBAL_RESOLUTION_WIDTH;
            rect = new Rect(area.x - GetComponent<BoxCollider>().size.x / 2 * resolutionWidthScale * gameObject.transform.localScale.x,
                            area.y - GetComponent<BoxCollider>().size.y / 2 * resolutionHeightScale * gameObject.transform.localScale.y,
                            GetComponent<BoxCollider>().size.x * resolutionWidthScale * gameObject.transform.localScale.x,
                            GetComponent<BoxCollider>().size.y * resolutionHeightScale * gameObject.transform.localScale.y);
            lineWidth = resolutionWidthScale * tlineWidth;
            isInit = true;
        }

    }

    /// <summary>
    /// Lists the five newest saves for a character and student. Existing grid children with a
    /// BoxCollider are destroyed first. Then one item is created per record, its picture is loaded
    /// asynchronously, and its click is bound to HisItemClick with the record as parameter.
    /// </summary>
    private void getWriteHis(string cid, string sid)
    {
        string selectStr = @" select * from WriteData where cid=? and sid=? order by CreateTime desc limit 5";

        List<WriteData> hisList = sqlManager.Query<WriteData>(selectStr, new object[] {cid,sid});

        BoxCollider[] container = grid.GetComponentsInChildren<BoxCollider>();
        for(int i=0 ;i<container.Length;i++)
        {
            // DestroyImmediate removes the old items at once, so the grid repositioning below no
            // longer sees them as children.
            DestroyImmediate(container[i].gameObject);
        }

        foreach (WriteData wd in hisList)
        {
            
            GameObject go = (GameObject)Instantiate(writeHisItem);
            go.transform.parent = grid.gameObject.transform;
            go.transform.localPosition = new Vector3(0, 0, 0.5f);
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = new Vector3(50,50,1);
           
            
            StartCoroutine(getHisPic(go, wd));

            if (go != null)
            {
                UIEventListener listener = UIEventListener.Get(go);
                listener.onClick = HisItemClick;
                listener.parameter = wd;
            }
        }
        grid.Reposition();
    }

    private IEnumerator getHisPic(GameObject go, WriteData wd)
    {
        if (wd.Path != null && wd.Path != string.Empty)
        {
            string filePath;
            if (Util.getSystemType().Equals("2"))
            {
                filePath = "file:///" + wd.Path;
            }
            else if (Util.getSystemType().Equals("1"))
            {
                filePath = "file://" + wd.Path;
            }
            else
            {
                filePath = "file://" + wd.Path;
            }
            WWW www = new WWW(filePath);
            while (!www.isDone)
            {
                yield return null;
            }

            if (www.error != null)
            {
                Debug.Log(www.error);
                DestroyImmediate(go);
            }
            else if (www.texture != null)
            {
                go.GetComponent<UITexture>().mainTexture = www.texture;
            }
        }
        else
        {
            DestroyImmediate(go);
        }
        grid.Reposition();
    }

    void HisItemClick(GameObject go)
    {
        //清除播放
        StopCoroutine("ReWriteFunction");

        // Every live and replayed line object is destroyed and relines is reset, while lines keeps
        // its entries. The record attached in getWriteHis is then deserialized into linePointss.
        // nowId becomes the record id and the replay starts.
        WriteData wd = go.GetComponent<UIEventListener>().parameter as WriteData;
        foreach (VectorLine vl in lines)
        {
            Destroy(vl.vectorObject);
        }
        foreach (VectorLine vl in relines)
        {
            Destroy(vl.vectorObject);
        }

        relines = new List<VectorLine>();
        linePointss = new Vector2Serializable[maxBi, maxPoints];

        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        BinaryFormatter formatter = new BinaryFormatter();

        stream.Write(wd.Data, 0, wd.Data.Length);
        stream.Position = 0;
        linePointss = (Vector2Serializable[,])formatter.Deserialize(stream);
        

        nowId = wd.Id.ToString();

        ReWrite();
    }

    //释放数据
    void OnDestroy()
    {
        ClearWrite();
    }
    //清除/梳理重新开始
    public void ClearWrite()
    {
      
        //清除播放
        StopCoroutine("ReWriteFunction");
      

        // Stops any replay and destroys every live and replayed line. It then reallocates the
        // lists and the grid and resets nowSort, ready for a fresh character.
        nowId = string.Empty;
        //画图层数据
        if (lines != null)
        {
            foreach (VectorLine vl in lines)
            {
                Destroy(vl.vectorObject);

            }
        }

        //重写层数据
        if (relines != null)
        {
            foreach (VectorLine vl in relines)
            {
                Destroy(vl.vectorObject);
            }
        }


        lines = new List<VectorLine>();
        relines = new List<VectorLine>();
        linePointss = new Vector2Serializable[maxBi, maxPoints];
        nowSort = 0;
    }

    //清除重播数据
    public void ClearReWrite()
    {
        // Live strokes are also added to relines, so this removes them from the screen too. The
        // grid and nowSort reset, so new strokes start again at row 1.
        foreach (VectorLine vl in relines)
        {
            Destroy(vl.vectorObject);
        }
        relines = new List<VectorLine>();
        linePointss = new Vector2Serializable[maxBi, maxPoints];
        nowSort = 0;
    }

    /// <summary>
    /// 开始重播书写数据
    /// 
    /// 用法：点击待描字 ，开始书写
    /// </summary>
    public void ReWrite()
    {
     
        // ReWriteFunction increments nowSort for each stroke it rebuilds, so the count restarts at
        // 0 and the old value moves to loadSort. The coroutine is started by name so that
        // StopCoroutine("ReWriteFunction") elsewhere can halt it.
        loadSort = nowSort;
        nowSort = 0;
      

        //书写重播
        StartCoroutine("ReWriteFunction");
    }

    public void SaveWrite()
    {
        // Replaces any earlier save for this student and character. It deletes the old row and
        // inserts a new one with a provisional temp.png path. It then queries the newest row to
        // learn its id and sets the path to that id plus ".png".
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        BinaryFormatter formatter = new BinaryFormatter();

        formatter.Serialize(stream, linePointss);
        

        byte[] buffer = stream.GetBuffer();


        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;


        string sqlDeleteSql = "delete from WriteData where Sid = ? and Cid = ?";

        sqlManager.Execute(sqlDeleteSql, new object[] { student.Sid, this.character.Id });

        string sqlInsert = "insert into WriteData (Sid,Cid,Text,Path,Data,CreateTime) values (?,?,?,?,?,?)";
        sqlManager.Execute(sqlInsert, new object[] {student.Sid, this.character.Id, this.character.Source, Path.Combine(picPath,"temp.png"), buffer, Util.GetTimeStamp() });

        string selectSql = @"select * from WriteData where Sid = ? and Cid = ? order by CreateTime desc";
        WriteData wd = sqlManager.Query<WriteData>(selectSql, new object[] { student.Sid, this.character.Id })[0];
        string updatePath = @"update WriteData set path=? where id=?";
        sqlManager.Execute(updatePath, new object[] { Path.Combine(picPath, wd.Id+".png"), wd.Id });
        nowId = wd.Id.ToString();
    }

    private void ClearNow()
    {
       
      
    }


    public void callback()
    {
       
        Debug.Log( "ret");
    }


    private IEnumerator SaveWritePic(string id)
    {
        // Setting the panel alpha to 0 hides this panel's widgets for the capture. ReadPixels
        // after WaitForEndOfFrame copies the screen area under rect, with width and height rounded
        // up. The result is written as a PNG named by id under picPath.
        GetComponent<UIPanel>().alpha = 0;
        yield return new WaitForEndOfFrame();

        int width = Mathf.CeilToInt(rect.width);
        int height = Mathf.CeilToInt(rect.height);

        Texture2D pic = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        pic.ReadPixels(rect, 0, 0, false);
        GetComponent<UIPanel>().alpha = 1;

        byte[] byt = pic.EncodeToPNG();

        File.WriteAllBytes(Path.Combine(picPath, id + ".png"), byt);
    }

    public void ReadLastWrite()
    {

        // Any running replay is stopped and all line objects are destroyed before loading.
        StopCoroutine("ReWriteFunction");

        foreach (VectorLine vl in lines)
        {
            Destroy(vl.vectorObject);
        }
        foreach (VectorLine vl in relines)
        {
            Destroy(vl.vectorObject);
        }
        relines = new List<VectorLine>();

        Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;

        string sqlSelectUnique = "select * from WriteData where Sid = ? and Cid = ?";
        object[] selectArgs = new object[] { student.Sid, this.character.Id };

        List<WriteData> list = sqlManager.Query<WriteData>(sqlSelectUnique, selectArgs);

        // Saves first when nothing is stored yet or when strokes have been drawn (nowSort not 0),
        // so the replay shows the latest writing. The first matching row is then deserialized and
        // replayed.
        if (list == null || (list != null && list.Count == 0) || nowSort != 0)
        {
            SaveWrite();
            list = sqlManager.Query<WriteData>(sqlSelectUnique, selectArgs);
        }
       
        linePointss = new Vector2Serializable[maxBi,maxPoints];

        WriteData wd = sqlManager.Query<WriteData>(sqlSelectUnique, selectArgs)[0];
        
        
        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        BinaryFormatter formatter = new BinaryFormatter();
        stream.Write(wd.Data, 0, wd.Data.Length);
        stream.Position = 0;
        linePointss = (Vector2Serializable[,])formatter.Deserialize(stream);
       
        nowId = wd.Id.ToString();

        
        ReWrite();



    }

    
    public void ReadWritecallback(string s)
    {
    }

    /// <summary>
    /// Walks stroke rows from 1 and skips any row whose first point is null. Each kept row gets a
    /// new VectorLine in relines and increments nowSort. Null and zero points are skipped; the
    /// first point resets the line, and each later point draws one segment from the previous index.
    /// </summary>
    IEnumerator ReWriteFunction() {
        
        {
           
            float lastTime = 0;
            float nowTime = 0;
            float delayTime = 0;

            for(int j=1;j<linePointss.GetLength(0);j++)
            {
                Vector2[] rlinePoints = new Vector2[maxPoints];

                if (linePointss[j, 0] != null)
                {
                    rlinePoints[0] = new Vector2(linePointss[j, 0].X, linePointss[j, 0].Y);
                VectorLine rline = new VectorLine("DrawnLine", rlinePoints, writeColor, lineMaterial, lineWidth, LineType.Continuous, Joins.Fill);
                relines.Add(rline);
                nowSort++;
                for (int i = 0; i < linePointss.GetLength(1); i++)
                {
                    if (linePointss[j, i] == null)
                    {
                        continue;
                    }

                    if (linePointss[j, i] != null)
                    {
                        Vector2 toDraw = new Vector2(linePointss[j, i].X, linePointss[j, i].Y);
                        if (toDraw != Vector2.zero)
                        {
                            lastTime = Time.time;
                            if (i == 0)
                            {
                                rline.ZeroPoints();
                                rlinePoints[i] = toDraw;
                                rline.minDrawIndex = i;
                            }
                            else
                            {
                                rlinePoints[i] = toDraw;
                                rline.minDrawIndex = i - 1;
                                rline.maxDrawIndex = i;
                                rline.Draw();
                            }


                            nowTime = Time.time;

                            // Time.time does not change within a frame, so the elapsed part is 0
                            // here and each point waits speed seconds, 0.1 by default. A negative
                            // delay is clamped to 0.
                            delayTime = speed - (nowTime - lastTime);
                            if (delayTime < 0)
                            {
                                delayTime = 0;
                            }
                            yield return new WaitForSeconds(delayTime);
                        }
                    }


                }
                        
                }
                
            }
        }
    }

    // Update is called once per frame
    void Update() {

        Resolution relution = Screen.currentResolution;

        // A change in width, against Screen.currentResolution, or in height, against
        // Screen.height, rebuilds rect before input is read.
        if (!relution.width.Equals(lastResolution.width) || !Screen.height.Equals(lastResolution.height))
        {
            ResetRect();
        }

        if (!isInit)
        {
            ResetRect();
            return;
        }

        //鼠标点击位置
        Vector2 mousePosition = Input.mousePosition;

        //移动端
        if (Input.touchCount > 0)
        {
            Touch t = Input.GetTouch(0);
            // On touch devices the first touch overrides the mouse position.
            mousePosition = t.position;
        }

        // Presses and moves outside rect are ignored entirely, so a stroke pauses while the
        // pointer is outside.
        if (!rect.Contains(mousePosition))
        {
           
            return;
        }

        

        if (Input.GetMouseButtonDown(0))
        {
            // Once nowSort reaches maxBi - 1 (49 by default), further presses are refused. Each
            // new stroke gets a fresh maxPoints buffer, its first point is recorded in row
            // nowSort, and the line joins both lists.
            if (nowSort >= maxBi - 1)
            {
                canDraw = false;
                return;
            }
            nowSort++;
            linePoints = new Vector2[maxPoints];
            linePoints[0] = mousePosition;
            linePointss[nowSort, 0] = new Vector2Serializable(mousePosition.x, mousePosition.y);
            line = new VectorLine("DrawnLine", linePoints, writeColor, lineMaterial, lineWidth, LineType.Continuous, Joins.Fill);
            lines.Add(line);
            relines.Add(line);


            line.ZeroPoints();
            line.minDrawIndex = 0;
            linePoints[0] = previousPosition = mousePosition;
            lineIndex = 0;
            canDraw = true;



        }
        else if (Input.GetMouseButton(0))
        {
            Vector2 mouseMove = mousePosition - previousPosition;

            // A point is added only when the pointer has moved more than minPixelMove from the
            // last kept point and the stroke is still open. Each added point draws one segment
            // from lineIndex - 1 to lineIndex.
            if ((mouseMove.sqrMagnitude > sqrMinPixelMove) && canDraw)
            {
                previousPosition = linePoints[++lineIndex] = mousePosition;
                linePointss[nowSort, lineIndex] = new Vector2Serializable(mousePosition.x, mousePosition.y);

                line.minDrawIndex = lineIndex - 1;
                line.maxDrawIndex = lineIndex;



                // When the index reaches maxPoints - 1 (999 by default) the stroke closes, because
                // a further point would fall outside linePoints.
                if (lineIndex >= maxPoints - 1)
                {

                    canDraw = false;
                }

                line.Draw();


                

            }

        }
        else if (Input.touchCount > 0)
        {
            // Touch phases are handled here only when neither mouse-button check matched, and
            // Began and Moved mirror the mouse branches.
            Debug.Log(44);
            Touch t = Input.GetTouch(0);

            if (t.phase == TouchPhase.Began)
            {
                if (nowSort >= maxBi - 1)
                {
                    canDraw = false;
                    return;
                }
                nowSort++;
                linePoints = new Vector2[maxPoints];
                linePoints[0] = mousePosition;
                linePointss[nowSort, 0] = new Vector2Serializable(mousePosition.x, mousePosition.y);
                line = new VectorLine("DrawnLine", linePoints, writeColor, lineMaterial, lineWidth, LineType.Continuous, Joins.Fill);
                lines.Add(line);
                relines.Add(line);


                line.ZeroPoints();
                line.minDrawIndex = 0;
                linePoints[0] = previousPosition = mousePosition;
                lineIndex = 0;
                canDraw = true;
            }
            else if (t.phase == TouchPhase.Moved)
            {
                Vector2 mouseMove = mousePosition - previousPosition;

                if ((mouseMove.sqrMagnitude > sqrMinPixelMove) && canDraw)
                {
                    previousPosition = linePoints[++lineIndex] = mousePosition;
                    linePointss[nowSort, lineIndex] = new Vector2Serializable(mousePosition.x, mousePosition.y);

                    line.minDrawIndex = lineIndex - 1;
                    line.maxDrawIndex = lineIndex;



                    if (lineIndex >= maxPoints - 1)
                    {

                        canDraw = false;
                    }

                    line.Draw();


                }

            }
        }

    }

}
