/*
 * Drives an NGUI loading panel. The IsLoading property shows or hides it through panel alpha and
 * switches its 2D colliders and an optional physics car on or off. While loading is on, Update
 * animates a dotted request message or shows download progress from processNum. CheckIsLoading
 * derives the state from the DataRequestBase and DownLoadBase components on target, and Close
 * stops both components and hides the panel.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class LoadingObjContral : MonoBehaviour
{
    public enum LoadingType
    {
        Request,
        Download
    }
    public UISlider slider;
    public UILabel processText;
    public UILabel processPercent;
    /// <summary>
    /// Download progress as a fraction where 1 means complete. Update turns it into the slider
    /// value and a whole-number percentage.
    /// </summary>
    public float processNum;
    public bool isLoading = false;
    public bool isGlobal = false;
    public GameObject target;
    public GameObject car;
    // 下载界面
    public LoadingObjContral.LoadingType loadType = LoadingType.Request;
    public string requestString = "数据请求中";
    /// <summary>
    /// Seconds into the current one-second dot cycle of the request message.
    /// </summary>
    float time = 0;
    
    public void HideLoading()
    {

    }
    public void Close()
    {

        // target must be set; both optional components are stopped before the panel is hidden.
        if (target.GetComponent<DataRequestBase>() != null)
        {
            target.GetComponent<DataRequestBase>().Stop();
        }
        if (target.GetComponent<DownLoadBase>() != null)
        {
            target.GetComponent<DownLoadBase>().Stop();
        }
        IsLoading = false;
        HideLoading();
    }
    public bool IsLoading
    {
        get
        {
            return isLoading;
        }
        set
        {
            isLoading = value;
            if (value)
            {
                // Alpha 1 makes the panel visible. The first BoxCollider2D and CircleCollider2D
                // found on this object or its children are enabled along with it, so they only
                // take part while the panel shows.
                this.gameObject.GetComponent<UIPanel>().alpha = 1;
                if (GetComponentInChildren<BoxCollider2D>() != null)
                {
                    GetComponentInChildren<BoxCollider2D>().enabled = true;
                }
                if (GetComponentInChildren<CircleCollider2D>() != null)
                {
                    GetComponentInChildren<CircleCollider2D>().enabled = true;
                }
                if (car != null)
                {
                    car.GetComponent<PolygonCollider2D>().enabled = true;
                    car.rigidbody2D.isKinematic = false;
                }
            }
            else
            {
                this.gameObject.GetComponent<UIPanel>().alpha = 0;
                if (car != null)
                {
                    car.rigidbody2D.isKinematic = true;
                    car.GetComponent<PolygonCollider2D>().enabled = false;
                }
                if (GetComponentInChildren<BoxCollider2D>() != null)
                {
                    GetComponentInChildren<BoxCollider2D>().enabled = false;
                }
                if (GetComponentInChildren<CircleCollider2D>() != null)
                {
                    GetComponentInChildren<CircleCollider2D>().enabled = false;
                }
            }
        }
    }

    void CheckIsLoading()
    {
        if (target != null)
        {
            // Starts from hidden, so a target with neither component ends hidden.
            IsLoading = false;

            DataRequestBase dataRequest = target.GetComponent<DataRequestBase>();
            DownLoadBase download = target.GetComponent<DownLoadBase>();

            // 只有数据请求
            if (dataRequest != null && download == null)
            {
                // Request only: hidden when the request wants no loading view, and shown while it
                // runs. After it returns, the panel stays visible unless isHiddeWhenRet is set.
                // Example: isShowLoading true, isRequesting false and isHiddeWhenRet false leave
                // the panel showing after the reply.
                if (!dataRequest.isShowLoading)
                {
                    IsLoading = false;
                }
                else if (dataRequest.isRequesting)
                {
                    IsLoading = true;
                }
                else if (dataRequest.isHiddeWhenRet)
                {
                    IsLoading = false;
                }
                else
                {
                    IsLoading = true;
                }

                // 只有下载
            }
            else if (dataRequest == null && download != null)
            {
                // Download only: shown while downloading or loading, whatever the download's
                // isShowLoading says.
                if (download.isDownloading || download.isLoading)
                {
                    // 返回加载中
                    IsLoading = true;
                }
                else
                {
                    IsLoading = false;
                }
                // 两者都有
            }
            else if (dataRequest != null && download != null)
            {
                if (!dataRequest.isShowLoading && !download.isShowLoading)
                {
                    // 都不显示loading
                    IsLoading = false;
                }
                else if (dataRequest.isRequesting)
                {
                    //  请求今天判断
                    if (!dataRequest.isShowLoading)
                    {
                        IsLoading = false;
                    }
                    else
                    {
                        IsLoading = true;
                    }

                }
                else if (!dataRequest.isRequesting)
                {

                    // 未请求
                    if (!dataRequest.isShowLoading)
                    {
                        IsLoading = false;
                    }

                    else if (!download.isLoading && !download.isDownloading)
                    {
                        // Request finished and download idle: isHiddeWhenRet chooses between
                        // hiding and staying visible.
                        if (dataRequest.isHiddeWhenRet)
                        {
                            IsLoading = false;
                        }
                        else if (!dataRequest.isHiddeWhenRet)
                        {
                            IsLoading = true;
                        }
                    }
                    else if (download.isLoading || download.isDownloading)
                    {
                        if (download.isShowLoading)
                        {
                            // While the download runs and wants the view, the panel shows and
                            // isHiddeWhenRet is forced true. Once the download ends, a later check
                            // takes the idle branch above and hides the panel instead of keeping
                            // it up for the finished request.
                            IsLoading = true;
                            dataRequest.isHiddeWhenRet = true;
                        }
                        else
                        {
                            IsLoading = false;
                        }
                    }

                }
            }
        }
        else
        {
            IsLoading = false;
        }
    }

	// Use this for initialization
	void Start ()
    {
        if (car != null)
        {
            // Starts with the car frozen and the colliders off, matching a hidden panel.
            car.rigidbody2D.isKinematic = true;
            car.GetComponent<PolygonCollider2D>().enabled = false;
        }
        if (GetComponentInChildren<BoxCollider2D>() != null)
        {
            GetComponentInChildren<BoxCollider2D>().enabled = false;
        }
        if (GetComponentInChildren<CircleCollider2D>() != null)
        {
            GetComponentInChildren<CircleCollider2D>().enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (isGlobal)
        {
            // A global instance re-attaches to the current main camera every frame, so it follows
            // the camera of a newly loaded scene. Re-parenting keeps world scale, so localScale is
            // reset to 1 afterwards.
            GameObject camera = GameObject.FindGameObjectWithTag(GlobalStaticParameter.GLOBAL_TAG_MAINCAMERA);
            this.transform.parent = camera.transform;
            this.transform.localScale = Vector3.one;
        }
        if (isLoading)
        {
          
            if (loadType == LoadingType.Request)
            {
                // 显示数据ing...
                if (processText!=null)
                {
                    // time wraps after one second. For example, 0.2 shows one dot, 0.45 shows two
                    // and 0.8 shows three, while a frame landing exactly on 0.3 or 0.6 matches no
                    // range and keeps the previous text.
                    if (time >= 1)
                    {
                        time = 0;
                    }
                    time += Time.deltaTime;
                    if (time>0&&time<0.3f)
                    {
                        processText.text = requestString + ".";
                    }
                    if (time >0.3f && time < 0.6f)
                    {
                        processText.text = requestString + "..";
                    }
                    if (time>0.6f&&time<1)
                    {
                        processText.text = requestString + "...";
                    }
                }
                // Request mode has no measurable progress, so the bar and the percentage stay at
                // zero.
                if (slider!=null)
                {
                    slider.value = 0;
                }

                if (processPercent!=null)
                {
                    processPercent.text = "0%";
                }
            }
            else
            {
                if (slider != null)
                {
                    slider.value = processNum;
                    if (slider.value > 1)
                    {
                        slider.value = 1;
                    }
                }

                if (processPercent!=null)
                {
                    processPercent.gameObject.SetActive(true);
                    // processNum is capped at 1 only when a percent label exists. For example,
                    // 0.456 shows 45% because FloorToInt rounds down, and 1.2 becomes 1 and shows
                    // 100%.
                    if (processNum >= 1)
                    {
                        processNum = 1;
                    }
                    processPercent.text = Mathf.FloorToInt(processNum*100).ToString() + "%";
                }
            }
        }
	}

   
}
