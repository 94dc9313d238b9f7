/*
 * Base component for the app's managers, holding an init flag, the GlobalBase components found
 * under it, and lazily cached accessors to the other managers. On first use, each accessor looks
 * up a GameObject registered in GlobalParameterDict under a GlobalStaticParameter key, takes the
 * manager component from it and keeps it in a private field for later calls. When the lookup finds
 * nothing the field stays null, so the next call tries again. ShowError and ShowMessage send text
 * through the message center found this way.
 */
using UnityEngine;

public class GlobalBase : MonoBehaviour {
	public bool isInit;
	#region variables
	private StudentInfoManager studentInfoManager;//学生信息管理
	private DBManager dbManager ;//数据库管理
	private MessageCenter messageCenter; //消息中心
	private MissionManager missionManager; //成就
	private ScenesManager scenesManager; //场景管理器
	private AssetBundleManager assetBundleManager; //assetBundle管理器
	private MuteAudioSourceManager muteAudioSourceManager; //静音管理器
	private StudentStatisticsManager studentStatisticsManager;//学生统计信息管理
	private MoreProductsManager moreProductsManager; //更多推荐信息管理

	/// <summary>
	/// Filled in Start. GetComponentsInChildren also searches this object itself, so the array
	/// holds this component too, and inactive children are included.
	/// </summary>
	public GlobalBase[] childArray ;
	#endregion
	#region properties
	/// <summary>
	/// Virtual so subclasses can report readiness some other way than through the stored flag.
	/// </summary>
	public virtual bool IsInit {
		get { return isInit;}
		set { isInit = value; }
	}
	#endregion
	#region function
	/// <summary>
	/// 检验是否全部初始化完成。如果没有完成，则返回false
	/// </summary>
	/// <returns>The all init.</returns>
	public virtual bool isAllInit(){
		// Requires Start to have filled childArray. With no entries the loop is skipped and the
		// result is true, and a single child still reporting false makes the whole check false.
		foreach(GlobalBase tmp in childArray){
			if(!tmp.IsInit) return false;
		}
		return true;
	}
	#endregion
	#region 组件
	public virtual void Start(){
		childArray = this.GetComponentsInChildren<GlobalBase>(true);
	}
	/// <summary>
	/// 获得更多推荐实例
	/// </summary>
	/// <returns>The more products manager.</returns>
	public MoreProductsManager getMoreProductsManager(){
		// Cached after the first successful lookup. If the registered object is absent this
		// returns null, and the lookup runs again on the next call.
		if(moreProductsManager==null){//初始化
			GameObject tmp = GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MOREPRODUCTS);
			if(tmp!=null){
				moreProductsManager = tmp.GetComponent<MoreProductsManager>();
			}
		}
		return moreProductsManager;
	}
	/// <summary>
	/// 获得静音管理器实例
	/// </summary>
	/// <returns>The mute audio source manager.</returns>
	public MuteAudioSourceManager getMuteAudioSourceManager(){
		if(muteAudioSourceManager == null){
			GameObject tmp = GlobalParameterDict.getGameObjectValueNoCheck(GlobalStaticParameter.GLOBAL_GAMEOBJECT_AUDIOSOURCE);
			if(tmp!=null){
				muteAudioSourceManager = tmp.GetComponent<MuteAudioSourceManager>(); 
			}
		}
		return muteAudioSourceManager;
	}
	/// <summary>
	/// 获得学生统计信息实例
	/// </summary>
	/// <returns>The student statistics manager.</returns>
	public StudentStatisticsManager getStudentStatisticsManager(){
		if(studentStatisticsManager == null){
			// Uses getGameObjectValue rather than the NoCheck variant used by the two accessors
			// above.
			GameObject tmp = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER);
			if(tmp!=null){
				studentStatisticsManager = tmp.GetComponent<StudentStatisticsManager>(); 
			}
		}
		return studentStatisticsManager;
	}
	/// <summary>
	/// 获得AssetBundle对象管理器
	/// </summary>
	/// <returns>The asset bundle manager.</returns>
	public AssetBundleManager getAssetBundleManager(){
		if(assetBundleManager == null){
			GameObject tmp = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE);
			if(tmp!=null){
				assetBundleManager = tmp.GetComponent<AssetBundleManager>(); 
			}
		}
		return assetBundleManager;
	}
	/// <summary>
	/// 获得场景管理器
	/// </summary>
	/// <returns>The scenes manager.</returns>
	public ScenesManager getScenesManager(){
		if(scenesManager == null){
			GameObject tmp = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES);
			if(tmp!=null){
					scenesManager = tmp.GetComponent<ScenesManager>(); 
			}
		}
		return scenesManager;
	}
	/// <summary>
	/// 获得数据库管理器
	/// </summary>
	/// <returns>The DB manager.</returns>
	public DBManager getDBManager(){
		
		if( dbManager==null){
			GameObject tmp = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
			if(tmp!=null){
					dbManager = tmp.GetComponent<DBManager>(); 
			}
		}
		return dbManager;
	}
	
	/// <summary>
	/// 获得用户信息管理器
	/// </summary>
	/// <returns>The student info manager.</returns>
	public StudentInfoManager getStudentInfoManager(){
		// Unlike the other accessors there is no null check on the looked-up object, so it must be
		// registered before the first call; the same holds for getMessageCenter.
		if(studentInfoManager != null) return studentInfoManager;
			studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>() ;
		return studentInfoManager;
	}
	/// <summary>
	/// 获得消息系统
	/// </summary>
	/// <returns>The message center.</returns>
	public MessageCenter getMessageCenter(){
		if(messageCenter != null) return messageCenter;
			messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>() ;
		return messageCenter;
	}
	/// <summary>
	/// 获得成就管理器
	/// </summary>
	/// <returns>The mission manager.</returns>
	public MissionManager getMissionManager(){
		if(missionManager == null){
			GameObject tmp = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION);
			if(tmp!=null){
				missionManager = tmp.GetComponent<MissionManager>() ;
			}
		}
		return missionManager;
	}
	#endregion


	#region 提示信息
	/// <summary>
	/// 错误信息提醒
	/// </summary>
	/// <param name="msg">Message.</param>
	public void ShowError(string msg){
		// Goes through getMessageCenter, so the message center object must already be registered.
		this.getMessageCenter().ShowMessageError(1,msg);
	}
	/// <summary>
	/// 显示成功信息
	/// </summary>
	/// <param name="msg">Message.</param>
	public void ShowMessage(string msg){
		this.getMessageCenter().ShowMessage(1,msg);	
	}
	#endregion


}
