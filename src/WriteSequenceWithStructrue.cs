/*
 * Animates the writing of a Chinese character and narrates it. Each writing step is a SpriteCombo:
 * a group of UI2DSprites whose fillAmount rises from 0 to 1 in small timed increments, while clips
 * are requested by resource path for the whole character, its structure, its radical, its stroke
 * count and each stroke. PlayAll runs the full lesson through PlayAllCoroutine, which chains
 * PlayCharacter, PlayStructure, PlayRadical and PlayCharacterStrollNum, then writes every combo in
 * order. PlayCombos and its variants write one combo per call, using nowCombo as a cursor, and
 * PlayAllCombosWithoutStruct runs only the stroke pass. Every coroutine is started by string name
 * so that EndAllCoroutine can stop it by name before a new run begins, and Start must run first
 * because it captures the scale PlayCharacter restores.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The component is configured in the Inspector: spriteList holds every stroke sprite, spriteCombos
/// groups them into writing steps, and the enums and counts pick which narration clips play.
/// nowCombo, writeAllCount and isComboPlaying are mutable playback state shared by the public entry
/// points and the coroutines, so any new entry point should reset them the way PlayAll or
/// ResetWrite does.
/// </summary>
public class WriteSequenceWithStructrue : MonoBehaviour {
	/// <summary>
	/// /汉字的部首。
	///0 /默认
	///1 /横
	///2 /竖
	///3 /撇
	///4 /点
	///5 /折
	///6 /十
	///7 /十字头
	///8 /偏厂儿
	///9 /厂
	///10 /三框儿
	///11 /卜
	///12 /上字头
	///13 /刀
	///14 /刀字旁
	///15 /立刀旁
	///16 /同字框
	///17 /单立人
	///18 /反字旁
	///19 /八
	///20 /八字头
	///21 /八字底
	///22 /人
	///23 /人字头
	///24 /入
	///25 /包字头
	///26 /斜刀头
	///27 /儿
	///28 /儿字底
	///29 /匕字旁
	///30 /几
	///31 /点横
	///32 /两点水
	///33 /秃宝盖
	///34 /言
	///35 /言字旁
	///36 /单耳旁
	///37 /左耳旁
	///38 /右耳旁
	///39 /力
	///40 /力字旁
	///41 /又
	///42 /又字旁
	///43 /私字儿
	///44 /干
	///45 /干字旁
	///46 /工
	///47 /工字旁
	///48 /土
	///49 /提土旁
	///50 /土字底
	///51 /士
	///52 /士字头
	///53 /草字头
	///54 /大
	///55 /大字头
	///56 /提手旁
	///57 /寸字旁
	///58 /式字框
	///59 /小
	///60 /小字头
	///61 /光字头
	///62 /口
	///63 /口字旁
	///64 /国字框
	///65 /巾
	///66 /巾字旁
	///67 /山
	///68 /山字旁
	///69 /双立人
	///70 /三撇儿
	///71 /反犬旁
	///72 /夕
	///73 /夕字旁
	///74 /折文儿
	///75 /食字旁
	///76 /将字旁
	///77 /广
	///78 /广字旁
	///79 /门
	///80 /门字框
	///81 /三点水
	///82 /竖心旁
	///83 /宝盖头
	///84 /走之底
	///85 /横山
	///86 /尸字头
	///87 /已
	///88 /巳
	///89 /弓
	///90 /弓字旁
	///91 /女
	///92 /女字旁
	///93 /出字头
	///94 /子
	///95 /子字旁
	///96 /绞丝旁
	///97 /飞
	///98 /马
	///99 /马字旁
	///100 /三拐儿
	///101 /王
	///102 /王字旁
	///103 /无
	///104 /老字头
	///105 /木
	///106 /木字旁
	///107 /木字底
	///108 /支
	///109 /支字旁
	///110 /犬
	///111 /犬字旁
	///112 /歹字旁
	///113 /车
	///114 /牙
	///115 /牙字旁
	///116 /戈字旁
	///117 /比
	///118 /止
	///119 /止字旁
	///120 /日
	///121 /日字旁
	///122 /曰字部
	///123 /水
	///124 /贝
	///125 /贝字旁
	///126 /见
	///127 /见字旁
	///128 /牛
	///129 /牛字旁
	///130 /手
	///131 /看字部
	///132 /气
	///133 /毛
	///134 /反文旁
	///135 /长
	///136 /片
	///137 /斤字旁
	///138 /爪
	///139 /爪字旁
	///140 /爪字头
	///141 /父
	///142 /父字头
	///143 /月
	///144 /月字旁
	///145 /胖月儿
	///146 /欠字旁
	///147 /风
	///148 /文
	///149 /方
	///150 /方字旁
	///151 /火
	///152 /火字旁
	///153 /斗
	///154 /四点底
	///155 /户
	///156 /户字头
	///157 /示
	///158 /示字旁
	///159 /心
	///160 /心字底
	///161 /玉
	///162 /甘
	///163 /甘字头
	///164 /石
	///165 /石字旁
	///166 /龙
	///167 /业
	///168 /目
	///169 /目字旁
	///170 /田
	///171 /田字旁
	///172 /四字头
	///173 /金
	///174 /金字旁
	///175 /生
	///176 /矢字旁
	///177 /禾
	///178 /禾字旁
	///179 /白
	///180 /白字旁
	///181 /瓜
	///182 /鸟
	///183 /鸟字旁
	///184 /病字旁
	///185 /立
	///186 /立字旁
	///187 /穴宝盖
	///188 /衣
	///189 /衣字部
	///190 /衣字旁
	///191 /楚字部
	///192 /皮
	///193 /母
	///194 /登字头
	///195 /矛字部
	///196 /耳
	///197 /耳字旁
	///198 /臣字旁
	///199 /西
	///200 /西字头
	///201 /页字旁
	///202 /至
	///203 /至字旁
	///204 /虎字头
	///205 /虫
	///206 /虫字旁
	///207 /肉
	///208 /舌
	///209 /舌字旁
	///210 /竹
	///211 /竹字头
	///212 /自
	///213 /自字部
	///214 /血
	///215 /舟
	///216 /舟字旁
	///217 /色
	///218 /齐
	///219 /羊
	///220 /羊字头
	///221 /撇尾羊
	///222 /米
	///223 /米字旁
	///224 /羽
	///225 /麦
	///226 /走
	///227 /走字旁
	///228 /豆
	///229 /里
	///230 /里字部
	///231 /足
	///232 /足字旁
	///233 /身
	///234 /谷
	///235 /龟
	///236 /角
	///237 /辛
	///238 /青
	///239 /雨
	///240 /雨字头
	///241 /非
	///242 /齿
	///243 /虎
	///244 /鱼
	///245 /鱼字旁
	///246 /革字旁
	///247 /面
	///248 /香
	///249 /食
	///250 /音
	///251 /黄
	///252 /麻
	///253 /黑
	///254 /鼓
	///255 /鼻
	///256 /凵
	///257 /建字旁
	///258 /寸
	///259 /己
	///260 /殳
	///261 /瓦
	///262 /车字旁
	///263 /戈
	///264 /水字底
	///265 /皿字底
	///266 /矢
	///267 /而
	///268 /页
	///269 /缶
	///270 /糸字底
	///271 /酉字旁
	///272 /身字旁
	///273 /豹字旁
	///274 /卓字旁
	///275 /隹
	///276 /革
	///277 /首
	///278 /高
	///279 /鹿
	///280 /鼠
	/// </summary>
	public enum Radical{
		/// <summary>
		/// self is value 0 and the default; PlayRadicalSound plays the character's own voice clip
		/// for it instead of loading a clip from Sound/Radical. Unity stores enum fields by their
		/// integer value, so inserting or removing a member above an existing one shifts the
		/// radical saved on every configured component; the numbered list in the summary must stay
		/// in step with this order.
		/// </summary>
		self,//默认
		横,
		竖,
		撇,
		点,
		折,
		十,
		十字头,
		偏厂儿,
		厂,
		三框儿,
		卜,
		上字头,
		刀,
		刀字旁,
		立刀旁,
		同字框,
		单立人,
		反字旁,
		八,
		八字头,
		八字底,
		人,
		人字头,
		入,
		包字头,
		斜刀头,
		儿,
		儿字底,
		匕字旁,
		几,
		点横,
		两点水,
		秃宝盖,
		言,
		言字旁,
		单耳旁,
		左耳旁,
		右耳旁,
		力,
		力字旁,
		又,
		又字旁,
		私字儿,
		干,
		干字旁,
		工,
		工字旁,
		土,
		提土旁,
		土字底,
		士,
		士字头,
		草字头,
		大,
		大字头,
		提手旁,
		寸字旁,
		式字框,
		小,
		小字头,
		光字头,
		口,
		口字旁,
		国字框,
		巾,
		巾字旁,
		山,
		山字旁,
		双立人,
		三撇儿,
		反犬旁,
		夕,
		夕字旁,
		折文儿,
		食字旁,
		将字旁,
		广,
		广字旁,
		门,
		门字框,
		三点水,
		竖心旁,
		宝盖头,
		走之底,
		横山,
		尸字头,
		已,
		巳,
		弓,
		弓字旁,
		女,
		女字旁,
		出字头,
		子,
		子字旁,
		绞丝旁,
		飞,
		马,
		马字旁,
		三拐儿,
		王,
		王字旁,
		无,
		老字头,
		木,
		木字旁,
		木字底,
		支,
		支字旁,
		犬,
		犬字旁,
		歹字旁,
		车,
		牙,
		牙字旁,
		戈字旁,
		比,
		止,
		止字旁,
		日,
		日字旁,
		曰字部,
		水,
		贝,
		贝字旁,
		见,
		见字旁,
		牛,
		牛字旁,
		手,
		看字部,
		气,
		毛,
		反文旁,
		长,
		片,
		斤字旁,
		爪,
		爪字旁,
		爪字头,
		父,
		父字头,
		月,
		月字旁,
		胖月儿,
		欠字旁,
		风,
		文,
		方,
		方字旁,
		火,
		火字旁,
		斗,
		四点底,
		户,
		户字头,
		示,
		示字旁,
		心,
		心字底,
		玉,
		甘,
		甘字头,
		石,
		石字旁,
		龙,
		业,
		目,
		目字旁,
		田,
		田字旁,
		四字头,
		金,
		金字旁,
		生,
		矢字旁,
		禾,
		禾字旁,
		白,
		白字旁,
		瓜,
		鸟,
		鸟字旁,
		病字旁,
		立,
		立字旁,
		穴宝盖,
		衣,
		衣字部,
		衣字旁,
		楚字部,
		皮,
		母,
		登字头,
		矛字部,
		耳,
		耳字旁,
		臣字旁,
		西,
		西字头,
		页字旁,
		至,
		至字旁,
		虎字头,
		虫,
		虫字旁,
		肉,
		舌,
		舌字旁,
		竹,
		竹字头,
		自,
		自字部,
		血,
		舟,
		舟字旁,
		色,
		齐,
		羊,
		羊字头,
		撇尾羊,
		米,
		米字旁,
		羽,
		麦,
		走,
		走字旁,
		豆,
		里,
		里字部,
		足,
		足字旁,
		身,
		谷,
		龟,
		角,
		辛,
		青,
		雨,
		雨字头,
		非,
		齿,
		虎,
		鱼,
		鱼字旁,
		革字旁,
		面,
		香,
		食,
		音,
		黄,
		麻,
		黑,
		鼓,
		鼻,
		凵,
		建字旁,
		寸,
		己,
		殳,
		瓦,
		车字旁,
		戈,
		水字底,
		皿字底,
		矢,
		而,
		页,
		缶,
		糸字底,
		酉字旁,
		身字旁,
		豹字旁,
		卓字旁,
		隹,
		革,
		首,
		高,
		鹿,
		鼠,
	}
	
	/// <summary>
	/// 目前支持的汉字结构
	///0 /独体结构
	///1 /框架结构
	///2 /上下结构
	///3 /上中下结构
	///4 /左右结构
	///5 /左中右结构
	///6 /半包围结构
	///7 /全包围结构
	///8 /品字形结构
	/// </summary>
	public enum StructureType{
		/// <summary>
		/// PlayStructSound has a case for each of these nine values, loading Sound/Structure/ plus
		/// the same name; a new value needs its own case and clip or it stays silent. Like Radical,
		/// the stored value is the ordinal, so reordering changes what saved components select.
		/// </summary>
		独体结构,
		框架结构,
		上下结构,
		上中下结构,
		左右结构,
		左中右结构,
		半包围结构,
		全包围结构,
		品字形结构,
	}
	
	/// <summary>
	/// Chooses the structure clip in PlayStructSound; the default is the first member, independent
	/// (single-body) structure.
	/// </summary>
	public StructureType structureType = StructureType.独体结构;
	/// <summary>
	/// Played by PlayCharacter at the start of a full run and by PlayRadicalSound when radical is
	/// self. When null, PlayCharacter gets a duration of 0 for its scale pulse.
	/// </summary>
	public AudioClip voice;
	/// <summary>汉字分块结构</summary>
	/// <remarks>list:number[] int[];数组中为spriteCombos的索引</remarks>
	public List<Structure> structureList;
	/// <summary>部首范围</summary>
	/// <remarks>number[]  ; 数组中为spriteCombos的索引</remarks>
	public List<int> radicalList;
	/// <summary>部首,决定播放怎样的部首特写 </summary>
	/// <remarks>Enum[Radical]</remarks>
	public Radical radical = Radical.self;
	/// <summary>汉字总笔顺 </summary>
	/// <remarks>number</remarks>
	public int comboCounts;

	/// <summary>
	/// Background widget; its color is set to backColor in Start, InitColor and every
	/// PlayPlayCombos, and Update hides it through alpha whenever it has no texture.
	/// </summary>
	public UI2DSprite backSprite;
	/// <summary>
	/// 所有存放的图片。
	/// </summary>
	public List<UI2DSprite> spriteList;
	/// <summary>
	/// List order is writing order: the full passes walk it front to back and PlayPlayCombos
	/// indexes it with nowCombo. structureList and radicalList refer to entries by index, so
	/// reordering this list silently changes which combos they highlight. Step mode needs at least
	/// one entry, since PlayPlayCombos reads spriteCombos[nowCombo] without a count check.
	/// </summary>
	public List<SpriteCombo> spriteCombos;

	/// <summary>
	/// Index of the next combo step mode will write; PlayPlayCombos increments it before animating.
	/// Example with 5 combos: after two PlayCombos calls it is 2, after the fifth it is 5, and the
	/// next call wraps it back to 0 and clears the character.
	/// </summary>
	public int nowCombo = 0;
	/// <summary>
	/// Counts combos completed by a full pass (PlayAllCoroutine or PlayAllBiShun), one per combo
	/// after its audio and padding finish; each entry point resets it to 0.
	/// </summary>
	public int writeAllCount = 0;
	/// <summary>
	/// Set true while PlayPlayCombos animates, and PlayCombos refuses to start while it is true.
	/// EndAllCoroutine does not clear it, so an interrupted combo leaves it true until
	/// PlayPlayCombos finishes a later run or PlayAll, ResetWrite or PlayAllCombosWithoutStruct
	/// resets it.
	/// </summary>
	public bool isComboPlaying = false;
	/// <summary>
	/// Snapshot of sprite local positions taken by SaveSpritesPosition; entry i belongs to
	/// spriteList[i].
	/// </summary>
	public List<Vector3> positions;
	public int writeCount = 0;
	
	public string spritePrefix = "word";
	/// <summary>
	/// Numerator of the per-step fill amount in getIncrease: a larger value means fewer, larger
	/// steps. It must be positive, or the fill loops never reach 1 and never end.
	/// </summary>
	public float speed = 7.0f;
	/// <summary>
	/// Delay between fill steps. WaitForSeconds resumes no earlier than the next frame, so at 60
	/// fps a 0.01 s delay effectively becomes one frame (about 0.017 s) per step.
	/// </summary>
	public float waitTime = 0.01f;
	public GameObject target;
	public string method;
	/// <summary>
	/// Gates the structure, radical, stroke-count and per-stroke clips and the label messages sent
	/// with them; the character voice and the StructureDes intro clips still play when it is false.
	/// </summary>
	public bool PlaySound = true;
	
	/// <summary>
	/// Captured from transform.localScale in Start; PlayCharacter pulses toward 1.1 times this and
	/// then snaps back to it.
	/// </summary>
	public Vector3 scale;
	
	
	/// <summary>
	/// Applied again at the start of every PlayPlayCombos, so colors set through InitColor persist
	/// across step-mode calls.
	/// </summary>
	public Color backColor = Color.black;//背景色
	public Color writeColor = Color.white;//写字颜色
	
	
	
	/// <summary>
	/// Replaces positions with a new list on each call, so a second call discards the earlier
	/// snapshot rather than appending to it.
	/// </summary>
	public void SaveSpritesPosition(){
		positions = new List<Vector3>();
		
		foreach (UI2DSprite tmpSprite in spriteList)
		{
			positions.Add(tmpSprite.gameObject.transform.localPosition);
		}
	}
	
	/// <summary>
	/// Serializable so Unity shows and saves the nested list entries as part of this component.
	/// </summary>
	[System.Serializable]
	public class SpriteCombo{
		public List<int> spriteIndx;
		/// <summary>
		/// Filled in list order, each sprite completely before the next begins, so the order here
		/// is the drawing order within one step.
		/// </summary>
		public List<UI2DSprite> sprites;
		/// <summary>
		/// Selects the stroke-name clip in PlayNowSound; a type without a case there plays nothing.
		/// </summary>
		public WriteSequence.SoundType type;
		/// <summary>
		/// 用来做动画的父节点
		/// </summary>
		public GameObject combo;
		
	}
	
	/// <summary>
	/// Structure struct.
	/// </summary>
	[System.Serializable]
	public class Structure{
		/// <summary>
		/// 存储组成此结构的笔顺，笔顺为spriteCombos的索引
		/// </summary>
		public List<int> comboIndexList;
	}
	
	/// <summary>
	/// Requests the clip Sound/Stroll/ plus the stroke name for the combo's type and returns at
	/// once without waiting. Callers such as PlayAllCoroutine poll audio.isPlaying afterwards to
	/// hold the pace. When PlaySound is false nothing is requested.
	/// </summary>
	public void PlayNowSound(SpriteCombo spriteCombo){
		if (PlaySound) {
			switch (spriteCombo.type) {
			case WriteSequence.SoundType.dian:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/dian" );
				break;
			}
			case WriteSequence.SoundType.heng:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/heng" );
				break;
			}
			case WriteSequence.SoundType.henggou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/henggou" );
				break;
			}
			case WriteSequence.SoundType.hengpie:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengpie" );
				break;
			}
			case WriteSequence.SoundType.hengpiewangou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengpiewangou" );
				break;
			}
			case WriteSequence.SoundType.hengzhe:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengzhe" );
				break;
			}
			case WriteSequence.SoundType.hengzhegou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengzhegou" );
				break;
			}
			case WriteSequence.SoundType.hengzheti:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengzheti" );
				break;
			}
			case WriteSequence.SoundType.hengzhewan:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengzhewan" );
				break;
			}
			case WriteSequence.SoundType.hengzhewangou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengzhewangou" );
				break;
			}
			case WriteSequence.SoundType.hengzhezhepie:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengzhezhepie" );
				break;
			}
			case WriteSequence.SoundType.hengzhezhezhegou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/hengzhezhezhegou" );
				break;
			}
			case WriteSequence.SoundType.na:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/na" );
				break;
			}
			case WriteSequence.SoundType.pie:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/pie" );
				break;
			}
			case WriteSequence.SoundType.piedian:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/piedian" );
				break;
			}
			case WriteSequence.SoundType.piezhe:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/piezhe" );
				break;
			}
			case WriteSequence.SoundType.shu:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/shu" );
				break;
			}
			case WriteSequence.SoundType.shugou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/shugou" );
				break;
			}
			case WriteSequence.SoundType.shuti:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/shuti" );
				break;
			}
			case WriteSequence.SoundType.shuwangou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/shuwangou" );
				break;
			}
			case WriteSequence.SoundType.shuzhe:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/shuzhe" );
				break;
			}
			case WriteSequence.SoundType.shuzhepie:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/shuzhepie" );
				break;
			}
			case WriteSequence.SoundType.shuzhezhegou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/shuzhezhegou" );
				break;
			}
			case WriteSequence.SoundType.ti:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/ti" );
				break;
			}
			case WriteSequence.SoundType.wangou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/wangou" );
				break;
			}
			case WriteSequence.SoundType.wogou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/wogou" );
				break;
			}
			case WriteSequence.SoundType.xiegou:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Stroll/xiegou" );
				break;
			}
			}
		}
		
	}

	/// <summary>
	/// All work happens before the single yield, so StartCoroutine runs the whole body
	/// synchronously; the IEnumerator form lets it be started and stopped by name.
	/// </summary>
	IEnumerator PlayStructSound(){

		if(PlaySound){
			// GetComponentInParent searches this GameObject and then its ancestors. SendMessage
			// calls the named method on every component of the GameObject that holds the found
			// controller, and with default options it logs an error if none has that method.
			if(this.gameObject.GetComponentInParent<CharacterStructureWindowContral>() != null){
				this.gameObject.GetComponentInParent<CharacterStructureWindowContral>().SendMessage("ShowstructLabelObj");
			}
			// Each StructureType value maps to a clip of the same name under Sound/Structure.
			switch (structureType) {


			case StructureType.独体结构:
			{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/独体结构" );
				break;
			}
		case StructureType.框架结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/框架结构" );
			break;
		}
		case StructureType.上下结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/上下结构" );
			break;
		}
		case  StructureType.上中下结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/上中下结构" );
			break;
		}
		case StructureType.左右结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/左右结构" );
			break;
		}
		case StructureType.左中右结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/左中右结构");
			break;
		}
		case StructureType.半包围结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/半包围结构");
			break;
		}
		case StructureType.全包围结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/全包围结构");
			break;
		}
		case StructureType.品字形结构:
		{
			SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Structure/品字形结构");
			break;
		}

		}
		}
		yield return null;
		}
	/// <summary>
	/// Shows the stroke-count label, then plays the clip for comboCounts. Only counts 1 to 50 have
	/// a case; any other value, including 0, plays nothing while the label is still shown.
	/// </summary>
	IEnumerator PlayComboCountsSound(){
		if (PlaySound) {
			if(this.gameObject.GetComponentInParent<CharacterStructureWindowContral>() != null){
				this.gameObject.GetComponentInParent<CharacterStructureWindowContral>().SendMessage("ShowbihuaLabelObj");
			}
			// Example: comboCounts 12 loads Sound/StrollNum/12画.
			switch (comboCounts) {
			case 1:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/1画" );
				break;
			}
			case 2:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/2画");
				break;
			}
			case 3:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/3画" );
				break;
			}
			case 4:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/4画" );
				break;
			}
			case 5:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/5画" );
				break;
			}
			case 6:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/6画" );
				break;
			}
			case 7:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/7画" );
				break;
			}
			case 8:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/8画" );
				break;
			}
			case 9:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/9画" );
				break;
			}
			case 10:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/10画" );
				break;
			}
			case 11:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/11画" );
				break;
			}
			case 12:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/12画" );
				break;
			}
			case 13:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/13画" );
				break;
			}
			case 14:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/14画" );
				break;
			}
			case 15:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/15画" );
				break;
			}
			case 16:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/16画" );
				break;
			}
			case 17:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/17画" );
				break;
			}
			case 18:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/18画" );
				break;
			}
			case 19:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/19画" );
				break;
			}
			case 20:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/20画" );
				break;
			}
			case 21:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/21画" );
				break;
			}
			case 22:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/22画" );
				break;
			}
			case 23:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/23画" );
				break;
			}
			case 24:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/24画" );
				break;
			}
			case 25:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/25画" );
				break;
			}
			case 26:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/26画" );
				break;
			}
			case 27:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/27画" );
				break;
			}
			case 28:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/28画" );
				break;
			}
			case 29:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/29画" );
				break;
			}
			case 30:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/30画" );
				break;
			}
			case 31:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/31画" );
				break;
			}
			case 32:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/32画" );
				break;
			}
			case 33:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/33画" );
				break;
			}
			case 34:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/34画" );
				break;
			}
			case 35:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/35画" );
				break;
			}
			case 36:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/36画" );
				break;
			}
			case 37:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/37画" );
				break;
			}
			case 38:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/38画" );
				break;
			}
			case 39:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/39画" );
				break;
			}
			case 40:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/40画" );
				break;
			}
			case 41:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/41画" );
				break;
			}
			case 42:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/42画" );
				break;
			}
			case 43:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/43画" );
				break;
			}
			case 44:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/44画" );
				break;
			}
			case 45:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/45画" );
				break;
			}
			case 46:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/46画" );
				break;
			}
			case 47:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/47画" );
				break;
			}
			case 48:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/48画" );
				break;
			}
			case 49:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/49画" );
				break;
			}
			case 50:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StrollNum/50画" );
				break;
			}

			}
		}
		yield return null;
	}
	/// <summary>
	/// Shows the radical label, then plays the clip for radical from Sound/Radical, or the
	/// character's own voice when radical is self. Like PlayStructSound, it finishes its work
	/// before its only yield.
	/// </summary>
	IEnumerator PlayRadicalSound(){
		/*部首发音*/
		if(PlaySound){
			if(this.gameObject.GetComponentInParent<CharacterStructureWindowContral>() != null){
				this.gameObject.GetComponentInParent<CharacterStructureWindowContral>().SendMessage("ShowbushouLabelObj");
			}
			
			switch (radical) {
			
			// Assigns voice directly to this object's AudioSource; Stop before Play restarts the
			// clip from the beginning even if it was already playing.
			case Radical.self:{
				
				this.audio.clip = voice;
				this.audio.Stop();
				this.audio.Play();
				break;
			}
			// The remaining cases request Sound/Radical/ followed by the same name as the enum
			// member.
			case Radical.横:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/横" );
				break;
			}
			case Radical.竖:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/竖" );
				break;
			}
			case Radical.撇:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/撇" );
				break;
			}
			case Radical.点:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/点" );
				break;
			}
			case Radical.折:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/折" );
				break;
			}
			case Radical.十:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/十" );
				break;
			}
			case Radical.十字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/十字头" );
				break;
			}
			case Radical.偏厂儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/偏厂儿" );
				break;
			}
			case Radical.厂:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/厂" );
				break;
			}
			case Radical.三框儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/三框儿");
				break;
			}
			case Radical.卜:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/卜");
				break;
			}
			case Radical.上字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/上字头" );
				break;
			}
			case Radical.刀:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/刀" );
				break;
			}
			case Radical.刀字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/刀字旁" );
				break;
			}
			case Radical.立刀旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/立刀旁" );
				break;
			}
			case Radical.同字框:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/同字框" );
				break;
			}
			case Radical.单立人:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/单立人" );
				break;
			}
			case Radical.反字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/反字旁" );
				break;
			}
			case Radical.八:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/八" );
				break;
			}
			case Radical.八字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/八字头" );
				break;
			}
			case Radical.八字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/八字底" );
				break;
			}
			case Radical.人:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/人" );
				break;
			}
			case Radical.人字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/人字头" );
				break;
			}
			case Radical.入:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/入" );
				break;
			}
			case Radical.包字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/包字头" );
				break;
			}
			case Radical.斜刀头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/斜刀头" );
				break;
			}
			case Radical.儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/儿" );
				break;
			}
			case Radical.儿字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/儿字底" );
				break;
			}
			case Radical.匕字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/匕字旁" );
				break;
			}
			case Radical.几:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/几" );
				break;
			}
			case Radical.点横:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/点横" );
				break;
			}
			case Radical.两点水:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/两点水" );
				break;
			}
			case Radical.秃宝盖:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/秃宝盖" );
				break;
			}
			case Radical.言:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/言" );
				break;
			}
			case Radical.言字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/言字旁" );
				break;
			}
			case Radical.单耳旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/单耳旁" );
				break;
			}
			case Radical.左耳旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/左耳旁" );
				break;
			}
			case Radical.右耳旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/右耳旁" );
				break;
			}
			case Radical.力:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/力" );
				break;
			}
			case Radical.力字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/力字旁" );
				break;
			}
			case Radical.又:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/又" );
				break;
			}
			case Radical.又字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/又字旁" );
				break;
			}
			case Radical.私字儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/私字儿" );
				break;
			}
			case Radical.干:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/干" );
				break;
			}
			case Radical.干字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/干字旁" );
				break;
			}
			case Radical.工:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/工" );
				break;
			}
			case Radical.工字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/工字旁" );
				break;
			}
			case Radical.土:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/土" );
				break;
			}
			case Radical.提土旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/提土旁" );
				break;
			}
			case Radical.土字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/土字底" );
				break;
			}
			case Radical.士:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/士" );
				break;
			}
			case Radical.士字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/士字头" );
				break;
			}
			case Radical.草字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/草字头" );
				break;
			}
			case Radical.大:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/大" );
				break;
			}
			case Radical.大字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/大字头" );
				break;
			}
			case Radical.提手旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/提手旁" );
				break;
			}
			case Radical.寸字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/寸字旁" );
				break;
			}
			case Radical.式字框:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/式字框" );
				break;
			}
			case Radical.小:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/小" );
				break;
			}
			case Radical.小字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/小字头" );
				break;
			}
			case Radical.光字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/光字头" );
				break;
			}
			case Radical.口:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/口" );
				break;
			}
			case Radical.口字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/口字旁" );
				break;
			}
			case Radical.国字框:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/国字框" );
				break;
			}
			case Radical.巾:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/巾" );
				break;
			}
			case Radical.巾字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/巾字旁" );
				break;
			}
			case Radical.山:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/山" );
				break;
			}
			case Radical.山字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/山字旁" );
				break;
			}
			case Radical.双立人:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/双立人" );
				break;
			}
			case Radical.三撇儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/三撇儿" );
				break;
			}
			case Radical.反犬旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/反犬旁" );
				break;
			}
			case Radical.夕:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/夕"  );
				break;
			}
			case Radical.夕字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/夕字旁" );
				break;
			}
			case Radical.折文儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/折文儿" );
				break;
			}
			case Radical.食字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/食字旁" );
				break;
			}
			case Radical.将字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/将字旁" );
				break;
			}
			case Radical.广:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/广" );
				break;
			}
			case Radical.广字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/广字旁" );
				break;
			}
			case Radical.门:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/门" );
				break;
			}
			case Radical.门字框:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/门字框" );
				break;
			}
			case Radical.三点水:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/三点水" );
				break;
			}
			case Radical.竖心旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/竖心旁" );
				break;
			}
			case Radical.宝盖头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/宝盖头");
				break;
			}
			case Radical.走之底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/走之底" );
				break;
			}
			case Radical.横山:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/横山" );
				break;
			}
			case Radical.尸字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/尸字头" );
				break;
			}
			case Radical.已:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/已"  );
				break;
			}
			case Radical.巳:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/巳" );
				break;
			}
			case Radical.弓:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/弓" );
				break;
			}
			case Radical.弓字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/弓字旁" );
				break;
			}
			case Radical.女:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/女");
				break;
			}
			case Radical.女字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/女字旁" );
				break;
			}
			case Radical.出字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/出字头" );
				break;
			}
			case Radical.子:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/子" );
				break;
			}
			case Radical.子字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/子字旁" );
				break;
			}
			case Radical.绞丝旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/绞丝旁" );
				break;
			}
			case Radical.飞:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/飞"); 
				break;
			}
			case Radical.马:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/马" );
				break;
			}
			case Radical.马字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/马字旁" );
				break;
			}
			case Radical.三拐儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/三拐儿" );
				break;
			}
			case Radical.王:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/王" );
				break;
			}
			case Radical.王字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/王字旁" );
				break;
			}
			case Radical.无:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/无"  );
				break;
			}
			case Radical.老字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/老字头" );
				break;
			}
			case Radical.木:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/木" );
				break;
			}
			case Radical.木字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/木字旁" );
				break;
			}
			case Radical.木字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/木字底" );
				break;
			}
			case Radical.支:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/支" );
				break;
			}
			case Radical.支字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/支字旁" );
				break;
			}
			case Radical.犬:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/犬" );
				break;
			}
			case Radical.犬字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/犬字旁" );
				break;
			}
			case Radical.歹字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/歹字旁" );
				break;
			}
			case Radical.车:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/车" );
				break;
			}
			case Radical.牙:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/牙" );
				break;
			}
			case Radical.牙字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/牙字旁" );
				break;
			}
			case Radical.戈字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/戈字旁" );
				break;
			}
			case Radical.比:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/比" );
				break;
			}
			case Radical.止:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/止" );
				break;
			}
			case Radical.止字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/止字旁" );
				break;
			}
			case Radical.日:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/日" );
				break;
			}
			case Radical.日字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/日字旁" );
				break;
			}
			case Radical.曰字部:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/曰字部" );
				break;
			}
			case Radical.水:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/水" );
				break;
			}
			case Radical.贝:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/贝" );
				break;
			}
			case Radical.贝字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/贝字旁" );
				break;
			}
			case Radical.见:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/见" );
				break;
			}
			case Radical.见字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/见字旁" );
				break;
			}
			case Radical.牛:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/牛" );
				break;
			}
			case Radical.牛字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/牛字旁" );
				break;
			}
			case Radical.手:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/手" );
				break;
			}
			case Radical.看字部:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/看字部" );
				break;
			}
			case Radical.气:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/气" );
				break;
			}
			case Radical.毛:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/毛" );
				break;
			}
			case Radical.反文旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/反文旁" );
				break;
			}
			case Radical.长:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/长" );
				break;
			}
			case Radical.片:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/片" );
				break;
			}
			case Radical.斤字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/斤字旁" );
				break;
			}
			case Radical.爪:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/爪" );
				break;
			}
			case Radical.爪字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/爪字旁" );
				break;
			}
			case Radical.爪字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/爪字头" );
				break;
			}
			case Radical.父:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/父" );
				break;
			}
			case Radical.父字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/父字头" );
				break;
			}
			case Radical.月:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/月" );
				break;
			}
			case Radical.月字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/月字旁" );
				break;
			}
			case Radical.胖月儿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/胖月儿" );
				break;
			}
			case Radical.欠字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/欠字旁" );
				break;
			}
			case Radical.风:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/风" );
				break;
			}
			case Radical.文:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/文" );
				break;
			}
			case Radical.方:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/方" );
				break;
			}
			case Radical.方字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/方字旁" );
				break;
			}
			case Radical.火:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/火" );
				break;
			}
			case Radical.火字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/火字旁" );
				break;
			}
			case Radical.斗:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/斗" );
				break;
			}
			case Radical.四点底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/四点底" );
				break;
			}
			case Radical.户:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/户" );
				break;
			}
			case Radical.户字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/户字头" );
				break;
			}
			case Radical.示:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/示" );
				break;
			}
			case Radical.示字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/示字旁" );
				break;
			}
			case Radical.心:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/心" );
				break;
			}
			case Radical.心字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/心字底" );
				break;
			}
			case Radical.玉:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/玉" );
				break;
			}
			case Radical.甘:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/甘" );
				break;
			}
			case Radical.甘字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/甘字头" );
				break;
			}
			case Radical.石:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/石" );
				break;
			}
			case Radical.石字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/石字旁" );
				break;
			}
			case Radical.龙:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/龙" );
				break;
			}
			case Radical.业:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/业" );
				break;
			}
			case Radical.目:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/目" );
				break;
			}
			case Radical.目字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/目字旁" );
				break;
			}
			case Radical.田:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/田" );
				break;
			}
			case Radical.田字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/田字旁" );
				break;
			}
			case Radical.四字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/四字头" );
				break;
			}
			case Radical.金:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/金" );
				break;
			}
			case Radical.金字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/金字旁" );
				break;
			}
			case Radical.生:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/生" );
				break;
			}
			case Radical.矢字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/矢字旁" );
				break;
			}
			case Radical.禾:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/禾" );
				break;
			}
			case Radical.禾字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/禾字旁" );
				break;
			}
			case Radical.白:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/白" );
				break;
			}
			case Radical.白字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/白字旁" );
				break;
			}
			case Radical.瓜:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/瓜" );
				break;
			}
			case Radical.鸟:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鸟" );
				break;
			}
			case Radical.鸟字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鸟字旁" );
				break;
			}
			case Radical.病字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/病字旁" );
				break;
			}
			case Radical.立:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/立" );
				break;
			}
			case Radical.立字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/立字旁" );
				break;
			}
			case Radical.穴宝盖:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/穴宝盖" );
				break;
			}
			case Radical.衣:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/衣" );
				break;
			}
			case Radical.衣字部:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/衣字部" );
				break;
			}
			case Radical.衣字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/衣字旁" );
				break;
			}
			case Radical.楚字部:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/楚字部" );
				break;
			}
			case Radical.皮:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/皮" );
				break;
			}
			case Radical.母:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/母" );
				break;
			}
			case Radical.登字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/登字头" );
				break;
			}
			case Radical.矛字部:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/矛字部" );
				break;
			}
			case Radical.耳:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/耳" );
				break;
			}
			case Radical.耳字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/耳字旁" );
				break;
			}
			case Radical.臣字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/臣字旁" );
				break;
			}
			case Radical.西:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/西" );
				break;
			}
			case Radical.西字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/西字头" );
				break;
			}
			case Radical.页字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/页字旁" );
				break;
			}
			case Radical.至:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/至" );
				break;
			}
			case Radical.至字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/至字旁" );
				break;
			}
			case Radical.虎字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/虎字头" );
				break;
			}
			case Radical.虫:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/虫" );
				break;
			}
			case Radical.虫字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/虫字旁" );
				break;
			}
			case Radical.肉:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/肉" );
				break;
			}
			case Radical.舌:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/舌" );
				break;
			}
			case Radical.舌字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/舌字旁" );
				break;
			}
			case Radical.竹:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/竹" );
				break;
			}
			case Radical.竹字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/竹字头" );
				break;
			}
			case Radical.自:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/自" );
				break;
			}
			case Radical.自字部:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/自字部"  );
				break;
			}
			case Radical.血:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/血" );
				break;
			}
			case Radical.舟:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/舟" );
				break;
			}
			case Radical.舟字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/舟字旁" );
				break;
			}
			case Radical.色:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/色" );
				break;
			}
			case Radical.齐:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/齐" );
				break;
			}
			case Radical.羊:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/羊" );
				break;
			}
			case Radical.羊字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/羊字头" );
				break;
			}
			case Radical.撇尾羊:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/撇尾羊" );
				break;
			}
			case Radical.米:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/米" );
				break;
			}
			case Radical.米字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/米字旁" );
				break;
			}
			case Radical.羽:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/羽" );
				break;
			}
			case Radical.麦:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/麦" );
				break;
			}
			case Radical.走:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/走" );
				break;
			}
			case Radical.走字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/走字旁" );
				break;
			}
			case Radical.豆:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/豆" );
				break;
			}
			case Radical.里:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/里" );
				break;
			}
			case Radical.里字部:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/里字部" );
				break;
			}
			case Radical.足:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/足" );
				break;
			}
			case Radical.足字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/足字旁" );
				break;
			}
			case Radical.身:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/身" );
				break;
			}
			case Radical.谷:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/谷" );
				break;
			}
			case Radical.龟:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/龟" );
				break;
			}
			case Radical.角:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/角" );
				break;
			}
			case Radical.辛:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/辛" );
				break;
			}
			case Radical.青:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/青" );
				break;
			}
			case Radical.雨:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/雨" );
				break;
			}
			case Radical.雨字头:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/雨字头" );
				break;
			}
			case Radical.非:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/非" );
				break;
			}
			case Radical.齿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/齿" );
				break;
			}
			case Radical.虎:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/虎" );
				break;
			}
			case Radical.鱼:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鱼" );
				break;
			}
			case Radical.鱼字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鱼字旁" );
				break;
			}
			case Radical.革字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/革字旁" );
				break;
			}
			case Radical.面:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/面" );
				break;
			}
			case Radical.香:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/香" );
				break;
			}
			case Radical.食:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/食" );
				break;
			}
			case Radical.音:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/音" );
				break;
			}
			case Radical.黄:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/黄" );
				break;
			}
			case Radical.麻:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/麻" );
				break;
			}
			case Radical.黑:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/黑" );
				break;
			}
			case Radical.鼓:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鼓" );
				break;
			}
			case Radical.鼻:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鼻" );
				break;
			}
			case Radical.凵:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/凵" );
				break;
			}
			case Radical.建字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/建字旁" );
				break;
			}
			case Radical.寸:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/寸" );
				break;
			}
			case Radical.己:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/己" );
				break;
			}
			case Radical.殳:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/殳" );
				break;
			}
			case Radical.瓦:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/瓦" );
				break;
			}
			case Radical.车字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/车字旁" );
				break;
			}
			case Radical.戈:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/戈" );
				break;
			}
			case Radical.水字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/水字底" );
				break;
			}
			case Radical.皿字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/皿字底" );
				break;
			}
			case Radical.矢:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/矢" );
				break;
			}
			case Radical.而:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/而" );
				break;
			}
			case Radical.页:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/页" );
				break;
			}
			case Radical.缶:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/缶" );
				break;
			}
			case Radical.糸字底:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/糸字底" );
				break;
			}
			case Radical.酉字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/酉字旁" );
				break;
			}
			case Radical.身字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/身字旁" );
				break;
			}
			case Radical.豹字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/豹字旁" );
				break;
			}
			case Radical.卓字旁:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/卓字旁" );
				break;
			}
			case Radical.隹:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/隹" );
				break;
			}
			case Radical.革:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/革" );
				break;
			}
			case Radical.首:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/首" );
				break;
			}
			case Radical.高:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/高" );
				break;
			}
			case Radical.鹿:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鹿" );
				break;
			}
			case Radical.鼠:{
				SZUtil.playSoundByResourcePath(this.gameObject,"Sound/Radical/鼠" );
				break;
			}


			}

		}
		yield return null;
	}
	
	/// <summary>
	/// Entry point for the full lesson. It clears every stroke and all step-mode state first, so
	/// the run always starts from a blank character regardless of what was playing.
	/// </summary>
	public void PlayAll(){
		foreach (UI2DSprite tmpSprite in spriteList)
		{
			tmpSprite.fillAmount = 0;
		}
		nowCombo = 0;
		writeAllCount = 0;
		isComboPlaying = false;
		
		// Stops every named coroutine before starting, so two runs never fill the same sprites at
		// once.
		EndAllCoroutine();
		// Started by string name, because StopCoroutine with a string only stops coroutines
		// started with that same string.
		StartCoroutine("PlayAllCoroutine");
	}
	
	/// <summary>播放整个写字过程</summary>
	IEnumerator PlayAllCoroutine(){
		float increaseLenth = 0;

		// yield return on a nested StartCoroutine suspends this coroutine until PlayCharacter
		// finishes. Starting it by name also keeps it stoppable from EndAllCoroutine.
		yield return StartCoroutine("PlayCharacter");
		SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StructureDes/这个字是" );

		// Polls once per frame until this object's AudioSource stops, so the next section does not
		// talk over the intro phrase.
		while(audio.isPlaying){
			yield return null;
		}
		// Fixed order: structure highlight, radical highlight, stroke count, then the
		// stroke-by-stroke pass.
		yield return StartCoroutine("PlayStructure");
		yield return StartCoroutine("PlayRadical");
		yield return StartCoroutine("PlayCharacterStrollNum");
		SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StructureDes/笔顺是" );
		while(audio.isPlaying){
			yield return null;
		}
		/*逐笔顺发音*/
		foreach (SpriteCombo spriteCombo in spriteCombos)
		{
			// Each combo is one writing step: its stroke name is requested first, then its sprites
			// are filled while the clip plays.
			List<UI2DSprite> tempSpriteList = spriteCombo.sprites;
			/*发音*/
			PlayNowSound(spriteCombo);
			
			foreach (UI2DSprite sprite in tempSpriteList)
			{

				// Recomputed per sprite because the step size depends on that sprite's size and
				// fill direction.
				increaseLenth = getIncrease(sprite);
				
				// Example: increaseLenth 0.1 from a 140-unit horizontal sprite at speed 7 takes 10
				// steps, each waiting waitTime, before fillAmount reaches 1.
				while(sprite.fillAmount < 1){
					sprite.fillAmount += increaseLenth;
					yield return new WaitForSeconds(waitTime);
				}




			}
			// Measured once the strokes are drawn. The loop then waits for the stroke clip to end
			// and pads so each combo holds for at least 0.5 s after drawing. Example: drawing ends
			// at 10.0 s and the clip ends at 10.2 s, so 0.3 s more is waited; if the clip ran past
			// 10.5 s, there is no padding.
			float time = Time.time;
			while(audio.isPlaying){
				yield return null;
			}
			if(Time.time - time < 0.5f ){
				yield return new WaitForSeconds(0.5f - (Time.time - time));
			}
			writeAllCount ++;

		}
	}
	/// <summary>
	/// Same stroke-by-stroke pass as the end of PlayAllCoroutine, without the character, structure,
	/// radical and count narration. It does not clear sprites itself; PlayAllCombosWithoutStruct
	/// does that before starting it.
	/// </summary>
	IEnumerator PlayAllBiShun(){
		
		
		float increaseLenth = 0;//清零
		
		/*逐笔顺发音*/
		foreach (SpriteCombo spriteCombo in spriteCombos)
		{
			List<UI2DSprite> tempSpriteList = spriteCombo.sprites;
			/*发音*/
			PlayNowSound(spriteCombo);
			
			foreach (UI2DSprite sprite in tempSpriteList)
			{
				
				increaseLenth = getIncrease(sprite);
				
				while(sprite.fillAmount < 1){
					sprite.fillAmount += increaseLenth;
					yield return new WaitForSeconds(waitTime);
				}
				
				
				
				
			}
			
			float time = Time.time;
			while(audio.isPlaying){
				yield return null;
			}
			if(Time.time - time < 0.5f ){
				yield return new WaitForSeconds(0.5f - (Time.time - time));
			}
			writeAllCount ++;
		}
		
	}
	/// <summary>
	/// 整个汉字发音
	/// </summary>
	/// <returns>The character.</returns>
	IEnumerator PlayCharacter(){
		// Restarts the character's voice from the beginning; the whole character is shown and
		// pulsed while it plays.
		audio.clip = voice;
		audio.Stop();
		audio.Play();
		// Stays 0 when voice is null, which gives the scale tween and its curve a zero duration.
		float time = 0;
		if(voice != null){
			time = voice.length;
		}
		foreach (UI2DSprite sprite in spriteList)
		{

			// Shows the full character at once rather than animating the strokes.
			sprite.fillAmount = 1;
			
		}
		// Tweens this object toward 1.1 times the scale captured in Start, with z set to 0. The
		// curve from getZoomInOutCurve makes this two pulses in the first half of the clip's
		// length, instead of one steady growth.
		var ts = TweenScale.Begin(gameObject, time, new Vector3(scale.x * 1.1f, scale.y * 1.1f, 0));
		ts.animationCurve = getZoomInOutCurve(time);
		// Keeps the full character visible for as long as the voice plays.
		while(audio.isPlaying){

			yield return null;
		}
		// Clears the character so the structure and radical sections can light only their parts.
		foreach (UI2DSprite sprite in spriteList)
		{

			sprite.fillAmount = 0;
			
		}
		// A zero-duration tween snaps the scale straight back to the stored value, overriding any
		// tween still running from the pulse.
		TweenScale.Begin(gameObject, 0, scale);
		yield return new WaitForSeconds(0.2f);

	}
	
	/// <summary>
	/// 汉字结构，笔顺，部首统计。
	/// </summary>
	/// <returns>The character stroll number.</returns>
	IEnumerator PlayCharacterStrollNum(){

		// Plays the phrase introducing the total, then the count clip. The order matters, because
		// the count clip replaces whatever the AudioSource was playing.
		SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StructureDes/一共" );

		// Starts the count clip half a second before the intro clip ends, so the two read as one
		// phrase. Example: a 1.8 s clip gives a 1.3 s wait. audio.clip must be non-null here. If
		// the clip is shorter than 0.5 s, the wait is negative and the coroutine resumes on a
		// following frame.
		yield return new WaitForSeconds(audio.clip.length - 0.5f);
		// PlayComboCountsSound completes at its single yield, so this mostly adds a frame; the
		// audio loop below does the real waiting.
		yield return StartCoroutine("PlayComboCountsSound");
		while(audio.isPlaying){
			yield return null;
		}
		yield return new WaitForSeconds(0.2f);

	}
	/// <summary>放大然后缩小动画</summary>
	/// <returns>The zoom in out curve.</returns>
	/// <param name="time">Time.</param>
	AnimationCurve getZoomInOutCurve(float time){
		// Builds a curve with six keys whose values run 0, 1, 0, 1, 0, 0, placed at 1/12 through
		// 6/12 of time. The result is two rises and falls in the first half, then rest at 0.
		// Example: time 2 puts keys at about 0.17, 0.33, 0.5, 0.67, 0.83 and 1.0.
		AnimationCurve tempCurve = new AnimationCurve();
		for (int i = 1; i <= 6; i ++) {
			
			float scale = 0;
			if (i == 1) {
				scale = 0;
			}
			else if (i == 2) {
				scale = 1.0f;
			}
			else if (i == 3) {
				scale = 0f;
			}
			else if (i == 4) {
				scale = 1.0f;
			}
			else if (i == 5) {
				scale = 0f;
			}
			else if (i == 6) {
				scale = 0f;
			}
			// i/12 of the given duration, so the last key sits at half of time; the curve holds 0
			// after it.
			Keyframe tempkf = new Keyframe(time * i / 12f, scale);
			tempCurve.AddKey(tempkf);
		}

		return tempCurve;
	}
	/// <summary>
	/// 第一次出现的那2个的动画。
	/// </summary>
	/// <returns>The zoom in out curve2.</returns>
	/// <param name="time">Time.</param>
	AnimationCurve getZoomInOutCurve2(float time){
		// Single-pulse version: three keys with values 0, 1, 0 at 1/6, 2/6 and 3/6 of time.
		// Example: time 2.4 gives keys at 0.4, 0.8 and 1.2, peaking at 0.8.
		AnimationCurve tempCurve = new AnimationCurve();
		
		
		for (int i = 1; i <= 3; i ++) {
			
			float scale = 0;
			if (i == 1) {
				scale = 0;
			}
			else if (i == 2) {
				scale = 1.0f;
			}
			else if (i == 3) {
				scale = 0f;
			}
			Keyframe tempkf = new Keyframe(time * i /6f, scale);
			tempCurve.AddKey(tempkf);
		}
		
		return tempCurve;
	}
	/// <summary>
	/// 汉字结构描述发音
	/// </summary>
	/// <returns>The structure.</returns>
	IEnumerator PlayStructure(){
		
		// Not awaited, but PlayStructSound runs to completion synchronously inside StartCoroutine,
		// so its clip has already been requested when this line returns.
		StartCoroutine("PlayStructSound");
		
		/*combo亮色过渡时间*/
		float overLightTime = 2f;
		float time = 0;
		if(audio.clip != null){
			time = audio.clip.length;
		}
		// Clears every stroke so that only the structure part being highlighted is visible.
		foreach (UI2DSprite sprite in spriteList)
		{
			
			sprite.fillAmount = 0;
			
		}
		
		// Reused for every structure: it is cleared per structure and filled from that structure's
		// indices. After the loop it still holds only the last structure's combos.
		List<SpriteCombo> comboList = new List<SpriteCombo> ();
		foreach (Structure structure in structureList) {
			comboList.Clear();
			//组成每个变化的结构的笔顺亮显示
			foreach (int spriteComboIndex in structure.comboIndexList) {
				
				// Each index must be valid in spriteCombos, otherwise List indexing throws
				// ArgumentOutOfRangeException and the coroutine stops.
				comboList.Add(spriteCombos[spriteComboIndex]);
			}
			/*逐笔顺播放*/
			
			foreach (var combo in comboList){
				foreach (UI2DSprite sprite in combo.sprites)
				{
					
					sprite.fillAmount = 1;
					
				}
				// Moves each combo's parent toward (-20, 20, 0) and scales it toward 1.1 over 2 s.
				// The shared curve returns to 0 at its last key, which brings the tween back to
				// its start value once the pulses end.
				var tp = TweenPosition.Begin(combo.combo, overLightTime, new Vector3(-20,20, 0));
				var ts = TweenScale.Begin(combo.combo, overLightTime, new Vector3(1.1f,1.1f, 0));
				tp.animationCurve = getZoomInOutCurve(overLightTime);
				ts.animationCurve = getZoomInOutCurve(overLightTime);
				
			}
			
			// Each structure is shown for overLightTime before being cleared. Example: three
			// structures take about 6 s in total.
			yield return new WaitForSeconds(overLightTime);
			foreach (var combo in comboList){
				foreach (UI2DSprite sprite in combo.sprites)
				{
					
					sprite.fillAmount = 0;
					
				}
				
			}
		}
		// Zero-duration tweens snap the last structure's combo parents back to origin and unit
		// scale. Earlier groups are left to their own tweens, whose curves end at 0.
		foreach (var combo in comboList){
			TweenPosition.Begin(combo.combo, 0, Vector3.zero);
			TweenScale.Begin(combo.combo, 0, Vector3.one);
		}
		yield return null;
	}
	/// <summary>
	/// 部首发音。
	/// </summary>
	/// <returns>The radical.</returns>
	IEnumerator PlayRadical(){

		// The intro phrase plays to the end before the radical clip starts, because both use the
		// same AudioSource.
		SZUtil.playSoundByResourcePath(this.gameObject,"Sound/StructureDes/部首是" );

		
		
		while(audio.isPlaying){
			yield return null;
		};
		
		
		// StartCoroutine runs PlayRadicalSound up to its only yield before returning, so its clip
		// has already been started when audio.clip is read below; in the self case that clip is
		// voice.
		StartCoroutine("PlayRadicalSound");
		/*文字发音部分*/
		
		
		/*亮色过渡时间*/
		float overLightTime = 1f;
		// The highlight lasts as long as the radical clip. Example: a 1.2 s clip makes the single
		// pulse peak at 0.4 s and finish at 0.6 s.
		float time = 0;
		if(audio.clip != null){
			time = audio.clip.length;
		}
		
		foreach (UI2DSprite sprite in spriteList)
		{
			
			sprite.fillAmount = 0;
		}
		
		List<SpriteCombo> comboList = new List<SpriteCombo> ();
		// Indices into spriteCombos for the combos forming the radical. An empty list highlights
		// nothing, but the coroutine still waits out the clip length.
		foreach (int spriteComboIndex in radicalList) {
			
			comboList.Add(spriteCombos[spriteComboIndex]);
		}
		/*逐笔顺播放*/
		
		foreach (var combo in comboList){
			foreach (UI2DSprite sprite in combo.sprites)
			{
				
				sprite.fillAmount = 1;
				
			}
			// Same offset and 1.1 scale as the structure highlight, but shaped by the single-pulse
			// curve over the clip's length.
			var tp = TweenPosition.Begin(combo.combo, time, new Vector3(-20,20, 0));
			var ts = TweenScale.Begin(combo.combo, time, new Vector3(1.1f,1.1f, 0));
			tp.animationCurve = getZoomInOutCurve2(time);
			ts.animationCurve = getZoomInOutCurve2(time);
			
		}
		
		yield return new WaitForSeconds(time);
		foreach (var combo in comboList){
			// Writes the transforms directly, so the combo parents end at origin and unit scale
			// whatever state their tweens reached.
			combo.combo.transform.localScale = Vector3.one;
			combo.combo.transform.localPosition = Vector3.zero;
		}
		foreach (var combo in comboList){
			foreach (UI2DSprite sprite in combo.sprites)
			{
				
				// Clears the radical strokes, leaving a blank character for the stroke-count
				// section.
				sprite.fillAmount = 0;
				
			}
			
		}
		
		yield return null;
	}
	/// <summary>
	/// 播放组合笔画动画
	/// </summary>
	public void PlayCombos(){
		// Ignores the request while a combo is still animating, so repeated taps do not skip
		// strokes. The other step entry points do not check this flag.
		if(isComboPlaying){
			
			return;
		}
		
		writeAllCount = 0;
		
		// Stopping everything first also ends a full run, so step mode can take over from PlayAll
		// at any point.
		EndAllCoroutine();
		StartCoroutine("PlayPlayCombos");
	}
	/// <summary>
	/// 播放组合笔画动画
	/// </summary>
	public void PlayCombosStart(){
		// Stops once nowCombo reaches comboCounts, the configured stroke total, rather than
		// spriteCombos.Count. The two limits agree only when comboCounts equals the number of
		// combos.
		writeAllCount = 0;
		if(nowCombo >= comboCounts){
			return;
		}
		EndAllCoroutine();
		StartCoroutine("PlayPlayCombos");
	}
	/// <summary>
	/// 播放组合笔画动画
	/// </summary>
	void PlayCombosToStart(){
		// Rewinds the cursor so PlayPlayCombos clears the character and writes the first combo
		// again.
		writeAllCount = 0;
		nowCombo = 0;
		EndAllCoroutine();
		StartCoroutine("PlayPlayCombos");
	}
	/// <summary>
	/// 播放组合笔画动画
	/// </summary>
	public void PlayCombosToEnd(){
		// Refuses once every combo has been written. Unlike PlayCombos, it does not wait for a
		// running combo: it interrupts it, and PlayPlayCombos then fills the interrupted combo
		// instantly before writing the next.
		if(nowCombo >= spriteCombos.Count){
			return;
		}
		writeAllCount = 0;
		EndAllCoroutine();
		StartCoroutine("PlayPlayCombos");
	}
	/// <summary>
	/// 播放整个笔顺动画
	/// </summary>
	void PlayAllCombosWithoutStruct(){
		// Resets the cursor and flag and clears all strokes, so PlayAllBiShun redraws the whole
		// character from blank.
		nowCombo = 0;
		writeAllCount = 0;
		isComboPlaying = false;
		EndAllCoroutine();
		foreach (UI2DSprite sprite in spriteList)
		{	
			sprite.fillAmount = 0;		}
		StartCoroutine("PlayAllBiShun");
	}
	/// <summary>
	/// 播放写字动画
	/// </summary>
	/// <returns>The play.</returns>
	IEnumerator PlayPlayCombos(){
		// Reapplies the stored colors in case sprite colors were changed since InitColor or Start.
		backSprite.color = backColor;
		
		foreach (UI2DSprite sprite in spriteList)
		{
			sprite.color = writeColor;
		}
		
		// Wraps the cursor after the last combo, so the next call starts the character over.
		if(nowCombo >= spriteCombos.Count){
			
			nowCombo = 0;
		}
		// When starting from the first combo, clears all strokes so no leftover drawing remains
		// from an earlier run.
		if(nowCombo == 0){
			foreach (UI2DSprite sprite in spriteList)
			{
				sprite.fillAmount = 0;
			}
		}
		isComboPlaying = true;
		float increaseLenth = 0;
		// Completes the previous combo instantly. If an earlier run was stopped mid-fill, its
		// strokes would otherwise stay partly drawn. Example: nowCombo 3 fills combo 2 fully
		// before combo 3 is animated.
		if(nowCombo > 0){
			List<UI2DSprite> tempSpriteList1 = spriteCombos[nowCombo - 1].sprites;
			foreach(UI2DSprite sprite in tempSpriteList1)
			{
				sprite.fillAmount = 1;
			}
		}
		// Index read without a count check: spriteCombos must be non-empty, which the wrap above
		// relies on.
		List<UI2DSprite> tempSpriteList = spriteCombos[nowCombo].sprites;
		PlayNowSound(spriteCombos[nowCombo]);
		// Advanced before animating, so a stop partway through still leaves the cursor on the next
		// combo. The completion step above then finishes the interrupted one on the following
		// call.
		nowCombo ++;
		foreach (UI2DSprite sprite in tempSpriteList)
		{
			
			
			increaseLenth = getIncrease(sprite);
			
			while(sprite.fillAmount < 1){
				sprite.fillAmount += increaseLenth;
				yield return new WaitForSeconds(waitTime);
			}
			
		}
		
		// The flag is cleared only when the animation ends normally. A stop from EndAllCoroutine
		// leaves it set.
		yield return null;
		
		isComboPlaying=false;
	}
	/// <summary>
	/// Returns the character and step-mode state to blank without stopping any coroutine. A
	/// coroutine still running may keep filling sprites after this.
	/// </summary>
	void ResetWrite(){
		foreach (UI2DSprite sprite in spriteList)
		{
			
			sprite.fillAmount = 0;
			
		}
		
		
		
		nowCombo = 0;
		writeAllCount = 0;
		isComboPlaying = false;
	}
	/// <summary>
	/// 结束所有动画
	/// </summary>
	public void EndAllCoroutine(){
		// StopCoroutine with a string only stops coroutines started with that same string, which
		// is why every start in this class uses names. It stops no audio or tweens and leaves
		// fills and flags as they are.
		StopCoroutine("PlayStructSound");
		StopCoroutine("PlayRadicalSound");
		StopCoroutine("PlayStructure");
		StopCoroutine("PlayRadical");
		StopCoroutine("PlayCharacter");
		StopCoroutine("PlayAllCoroutine");
		StopCoroutine("PlayPlayCombos");
		StopCoroutine("PlayAllBiShun");
		StopCoroutine("PlayCharacterStrollNum");
		StopCoroutine("PlayComboCountsSound");
	}
	/// <summary>
	/// 初始化颜色
	/// </summary>
	public void InitColor(Color back,Color write){
		// Stores the colors so later PlayPlayCombos calls reapply them, and applies them right
		// away to the background and every stroke.
		backColor = back;
		writeColor = write;
		backSprite.color = backColor;
		foreach (UI2DSprite sprite in spriteList){
			sprite.color = write;
		}
	}
	/// <summary>
	/// 获得增加量
	/// </summary>
	/// <returns>The increase.</returns>
	/// <param name="sprite">Sprite.</param>
	float getIncrease(UI2DSprite sprite){
		// Returns the fillAmount added per step: twice speed divided by the sprite's extent along
		// its fill direction. Larger strokes therefore take more steps and draw at a similar
		// apparent speed.
		float x = 0;
		float y = 0;

		// When either scale axis is exactly 1, the widget's localSize gives the extent. Otherwise
		// the transform's scale values are used as the size. Example: scale (1, 1) on a widget
		// sized 140 by 20 gives x 140 and y 20.
		if (sprite.gameObject.transform.localScale.x == 1 || sprite.gameObject.transform.localScale.y == 1) {
			x = sprite.localSize.x;
			y = sprite.localSize.y;
		}
		else{
			x = sprite.gameObject.transform.localScale.x;
			y = sprite.gameObject.transform.localScale.y;
		}


		
		if(sprite.fillDirection == UI2DSprite.FillDirection.Horizontal)
		{
			// Horizontal fill divides by the width. Example: speed 7 and x 140 give 14 / 140 = 0.1
			// per step.
			return speed * 2 / x;
		}
		else if(sprite.fillDirection == UI2DSprite.FillDirection.Vertical)
		{
			// Vertical fill divides by the height. Example: speed 7 and y 20 give 0.7, so two
			// steps reach 1.
			return speed * 2 / y;
		}
		else
		{
			
			// Any other fill direction divides by the diagonal. Example: x 60 and y 80 give a
			// diagonal of 100, so speed 7 adds 0.14 per step and eight steps pass 1.
			return speed * 2 / Mathf.Sqrt(Mathf.Pow(x,2) + Mathf.Pow(y,2));
		}
		
	}
	
	// Use this for initialization
	void Start () {
		// Captures the authored scale before any tween runs; PlayCharacter scales relative to it
		// and snaps back to it.
		scale = transform.localScale;

		backSprite.color = backColor;
		foreach (UI2DSprite sprite in spriteList){
			sprite.color = writeColor;
		}
		foreach (UI2DSprite sprite in spriteList)
		{
			
			// Starts with every stroke hidden, so the character only appears through one of the
			// play methods.
			sprite.fillAmount = 0;
			
		}
		
	}
	
	// Update is called once per frame
	void Update() {
		// Runs every frame: a widget without a texture gets alpha 0 and one with a texture gets
		// alpha 1. This overrides any alpha set elsewhere on these widgets.
		if(backSprite.mainTexture == null){
			backSprite.alpha = 0;
		}
		else{
			backSprite.alpha = 1;

		}
		foreach (UI2DSprite sprite in spriteList){
			if(sprite.mainTexture == null){
				sprite.alpha = 0;
			}
			else{
				sprite.alpha = 1;
				
			}
		}
	}
}
