/*
 * Builds and animates a stroke-by-stroke writing effect for one character out of NGUI atlas
 * sprites. InitSpriteList rebuilds the child sprites: one background sprite named exactly
 * spritePrefix and one Filled sprite per numbered stroke. It then resolves each SpriteCombo's
 * indices into those sprites. PlayAll fills every combo in turn. PlayCombos, PlayCombosStart and
 * PlayCombosToEnd each animate a single combo from nowCombo and play that combo's stroke sound. A
 * fill grows by speed divided by the sprite's length every waitTime seconds, and Update hides any
 * sprite whose texture is not loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//自己的五步法，用图片堆砌出来的效果
public class WriteSequence : MonoBehaviour
{
    public enum StructureType
    {
        独体结构,
        嵌套结构,
        上下结构,
        上中下结构,
        左右结构,
        左中右结构,
        半包围结构,
        全包围结构,
        品字形结构    
    }

    public enum Radical
    {
        单人旁,
        双人旁,
        日字旁,
        月字旁,
        口字旁,
        提手旁,
        竖心旁,
        言字旁,
        立刀旁,
        刀字旁,
        寸字旁,
        三撇旁,
        川字头,
        爻字旁,
        女字旁,
        反文旁,
        弋字头,
        戈字旁,
        页字旁,
        见字旁,
        水字旁,
        水字底,
        火字旁,
        鸟字旁,
        马字旁,
        牛字旁,
        土字旁,
        士字旁,
        工字旁,
        力字旁,
        斤字旁,
        人字头,
        草字头,
        竹字头,
        秃宝盖,
        宝盖头,
        穴字头,
        党字头,
        包字头,
        夕字旁,
        歹字旁,
        又字旁,
        角字头,
        雨字头,
        田字旁,
        西字头,
        尸字头,
        户字头,
        心字底,
        四字头,
        皿字底,
        里字旁,
        立字旁,
        止字旁,
        甘字旁,
        耳字旁,
        撇,
        竖,
        横,
        横勾,
        点,
        点横,
        卜字旁,
        十字头,
        十字底,
        干字底,
        四点底,
        八字头,
        八字底,
        大字头,
        儿字底,
        几字旁,
        廾字底,
        木子头,
        木字旁,
        木字底,
        禾字旁,
        米字旁,
        横山,
        三框儿,
        同字匡,
        月字底,
        豕字底,
        羽字旁,
        舟字旁,
        老字头,
        两点水,
        三点水,
        小字头,
        子字旁,
        舌字旁,
        石字旁,
        虫字旁,
        鱼字旁,
        山字旁,
        山字头,
        犬字旁,
        反犬旁,
        食字旁,
        弓字旁,
        方字旁,
        王字旁,
        绞丝旁,
        金字旁,
        目字旁,
        自字旁,
        巾字旁,
        巾字底,
        贝字旁,
        衣字旁,
        衣字底,
        示字旁,
        将字旁,
        登子头,
        父字头,
        夂字旁,
        爪字头,
        门字框,
        厂字头,
        广字头,
        病字头,
        虎字头,
        革字旁,
        大口框,
        口字底,
        走之底,
        建字底,
        走字旁,
        足字旁,
        手字旁,
        爪字旁,
        左耳旁,
        右耳旁,
        单耳旁
    }

    /// <summary>
    /// Each value is turned by PlayNowSound into a clip path of the same name under Sound/Stroll.
    /// </summary>
    public enum SoundType
    {
        dian,
        heng,
        henggou,
        hengpie,
        hengzhe,
        hengzheti,
        hengzhewangou,
        hengzhegou,
        hengzhezhezhegou,
        hengzhezhepie,
        hengpiewangou,
        na,
        pie,
        piedian,
        piezhe,
        shu,
        shugou,
        shuti,
        shuwangou,
        shuzhe,
        shuzhepie,
        shuzhezhegou,
        ti,
        wangou,
        wogou,
        xiegou,
        hengzhewan
    }

    /// <summary>
    /// Atlas in which the background and stroke sprites are looked up; the InitSpriteList(UIAtlas)
    /// overload replaces it before rebuilding.
    /// </summary>
    public UIAtlas atals;
    public StructureType structureType;
    public List<List<SpriteCombo>> structureList;
    public List<SpriteCombo> radicalList;
    public Radical radical;
    /// <summary>
    /// Number of one-stroke combos generated when spriteCombos is empty; it must not exceed the
    /// number of stroke sprites found, or resolving the combos throws.
    /// </summary>
    public int comboCounts;
    /// <summary>
    /// A sprite named exactly this is the background; other sprites whose names contain it are
    /// counted as strokes, which are then fetched as prefix plus a two-digit number, such as
    /// word01.
    /// </summary>
    public string spritePrefix = "word";
    /// <summary>
    /// Fill step size before scaling: getIncrease divides it by the sprite's length, so a
    /// 140-pixel-wide horizontal stroke at speed 7 gains 0.05 per step and needs 20 steps.
    /// </summary>
    public float speed = 7;
    public float waitTime = 0.01F;
    public bool PlaySound = true;
    public UISprite backSprite;
    public Color backColor = Color.black;
    public Color writeColor = Color.white;
    public List<UISprite> spriteList;
    public List<SpriteCombo> spriteCombos;
    /// <summary>
    /// Index of the next combo PlayPlayCombos will animate; it wraps to 0 once it reaches
    /// spriteCombos.Count.
    /// </summary>
    public int nowCombo = 0;
    /// <summary>
    /// Counts combos finished by PlayAllCoroutine; each play method resets it.
    /// </summary>
    public int writeAllCount = 0;
    /// <summary>
    /// True while PlayPlayCombos is animating, and PlayCombos returns early while it is set.
    /// </summary>
    public bool isComboPlaying = false;
    /// <summary>
    /// Stroke positions recorded by SaveSpritesPosition; addChildUISprite places stroke number n at
    /// positions[n - 1] when rebuilding.
    /// </summary>
    public List<Vector3> positions;
    public int writeCount;
    public GameObject target;
    public string method;

    /// <summary>
    /// A group of strokes animated as one step with one sound. spriteIndx holds zero-based indices
    /// into spriteList, and sprites is refilled from them by InitSpriteList.
    /// </summary>
    [System.Serializable]
    public class SpriteCombo
    {
        public List<int> spriteIndx;
        public List<UISprite> sprites;
        public SoundType type;
    }

    /// <summary>
    /// Destroys every child UISprite and recreates the background and the numbered strokes. If the
    /// atlas is null, it only logs and returns, leaving spriteList as it was.
    /// </summary>
    private void InitWriteSpriteAndBackSprite()
    {
      
        if (atals == null)
        {
            Debug.LogError("no atals");
            return;
        }

        spriteList = new List<UISprite>();

        List<UISpriteData> sprites = new List<UISpriteData>();


        UISpriteData spriteTemp;
        //删除子对象
        UISprite[] uisprites = gameObject.GetComponentsInChildren<UISprite>();
        foreach (UISprite go in uisprites)
        {
            // DestroyImmediate removes the old sprites at once, so they are gone before the new
            // children are added under the same parent.
            DestroyImmediate(go.gameObject);
        }


        spriteTemp = atals.GetSprite(spritePrefix);
        if (spriteTemp != null)
        {
            backSprite = addChildUISprite(spriteTemp, 0);
            backSprite.color = backColor;
        }
        else
        {
            Debug.LogError("no back sprite");
        }

        // The matching count is used only as the upper bound of the numbering loop below.
        foreach (UISpriteData sprite in atals.spriteList)
        {
	
            if (!sprite.name.Equals(spritePrefix) && sprite.name.Contains(spritePrefix))
            {
                sprites.Add(sprite);
            }
        }
		
        //执行写字索引
        for (int i = 1; i <= sprites.Count; i++)
        {
            spriteTemp = atals.GetSprite(spritePrefix + i.ToString().PadLeft(2,'0'));
			
            if (spriteTemp != null)
            {
                UISprite sprite = addChildUISprite(spriteTemp, i);
                sprite.color = writeColor;
                spriteList.Add(sprite);
            }
            spriteTemp = null;
        }

        // Counts only the strokes actually created, not the sprites matched by name.
        writeCount = spriteList.Count;
    }

    // Use this for initialization
    public void InitSpriteList(UIAtlas atal)
    {
        atals = atal;

        InitWriteSpriteAndBackSprite();

        // With no combos configured, one combo per stroke is created, holding indices 0 to
        // comboCounts - 1.
        if (spriteCombos.Count == 0)
        {
            for (int k = 0; k < comboCounts; k++)
            {
                SpriteCombo combo = new SpriteCombo();
                combo.spriteIndx = new List<int>();
                combo.spriteIndx.Add(k);
                spriteCombos.Add(combo);
            }
        }

        //从五步法转到八步法
        foreach (SpriteCombo combo in spriteCombos)
        {
            combo.sprites = new List<UISprite>();
            for (int i = 0; i < combo.spriteIndx.Count; i++)
            {
                int num = combo.spriteIndx[i];
                combo.sprites.Add(spriteList[num]);
            }
        }
    }

    // Use this for initialization
    public void InitSpriteList()
    {
        InitWriteSpriteAndBackSprite();

        if (spriteCombos.Count == 0)
        {
            for (int k = 0; k < comboCounts; k++)
            {
                SpriteCombo combo = new SpriteCombo();
                combo.spriteIndx = new List<int>();
                combo.spriteIndx.Add(k);
                spriteCombos.Add(combo);
            }
        }

        //从五步法转到八步法
        foreach (SpriteCombo combo in spriteCombos)
        {
            combo.sprites = new List<UISprite>();
            for (int i = 0; i < combo.spriteIndx.Count; i++)
            {
                int num = combo.spriteIndx[i];
                combo.sprites.Add(spriteList[num]);
            }
        }
    }

    /// <summary>
    /// Records each stroke's local position in spriteList order, so the next rebuild can put
    /// strokes back where they were placed.
    /// </summary>
    public void SaveSpritesPosition()
    {
        positions = new List<Vector3>();

        foreach (UISprite sprite in spriteList)
        {
            positions.Add(sprite.gameObject.transform.localPosition);
        }
    }

    /// <summary>
    /// Creates a child sprite at depth index. Index 0 is the background and 1 onwards are strokes.
    /// The sprite is sized pixel-perfect and set up as a Filled sprite whose fill direction follows
    /// its longer side.
    /// </summary>
    private UISprite addChildUISprite(UISpriteData sprite, int index)
    {
        GameObject gameObject = new GameObject(sprite.name, typeof(UISprite));
        gameObject.transform.parent = this.gameObject.transform;
        gameObject.transform.localScale = Vector3.one;
        //得到第一个位置 还有 判断绝对物体的scale 是1还会乱
        if (positions != null && positions.Count >= index && positions.Count > 1 && index != 0)
        {
            gameObject.transform.localPosition = positions[index - 1];
        }
        else
        {
            gameObject.transform.localPosition = Vector3.zero;
        }
        gameObject.GetComponent<UISprite>().atlas = atals;
        gameObject.GetComponent<UISprite>().type = UIBasicSprite.Type.Simple;
        gameObject.GetComponent<UISprite>().depth = index;
        gameObject.GetComponent<UISprite>().spriteName = sprite.name;
        // Pixel-perfect sizing is done while the type is still Simple; the type switches to Filled
        // afterwards for the animation.
        gameObject.GetComponent<UISprite>().MakePixelPerfect();
        gameObject.GetComponent<UISprite>().type = UIBasicSprite.Type.Filled;

        float x = 0;
        float y = 0;
        //修改从scale和localSizy的关系
        if (gameObject.transform.localScale.x == 1 || gameObject.transform.localScale.y == 1)
        {
            x = sprite.width;
            y = sprite.height;
        }
        else
        {
            x = gameObject.transform.localScale.x;
            y = gameObject.transform.localScale.y;
        }

        // Wider sprites fill horizontally. Taller or square ones fill vertically with invert set:
        // a 30x120 stroke gets a vertical fill.
        if (x > y)
        {
            gameObject.GetComponent<UISprite>().fillDirection = UIBasicSprite.FillDirection.Horizontal;
        }
        else
        {
            gameObject.GetComponent<UISprite>().fillDirection = UIBasicSprite.FillDirection.Vertical;
            gameObject.GetComponent<UISprite>().invert = true;
        }
        return gameObject.GetComponent<UISprite>();
    }

    /// <summary>
    /// Clears every fill and resets the counters, then restarts the full animation from the first
    /// combo.
    /// </summary>
    public void PlayAll()
    {
        foreach (UISprite sprite in spriteList)
        {
            sprite.fillAmount = 0;
        }

        nowCombo = 0;
        writeAllCount = 0;
        isComboPlaying = false;

        EndAllCoroutine();
        StartCoroutine("PlayAllCoroutine");
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Fills each combo's sprites one after another, in list order, without sounds and without
    /// changing nowCombo; writeAllCount rises by one after each combo.
    /// </summary>
    IEnumerator PlayAllCoroutine()
    {
       
        float increaseLenth = 0;
        foreach (SpriteCombo spriteCombo in spriteCombos)
        {
            List<UISprite> tempSpriteList = spriteCombo.sprites;
            foreach (UISprite sprite in tempSpriteList)
            {
                increaseLenth = getIncrease(sprite);
                // The step size is fixed per sprite, so a sprite needs about 1 / increase steps;
                // with speed 0 the step is 0 and this loop keeps waiting.
                while (sprite.fillAmount < 1)
                {
                    sprite.fillAmount += increaseLenth;
                    yield return new WaitForSeconds(waitTime);
                }
            }
            writeAllCount++;
        }
    }

    /// <summary>
    /// Nothing plays when PlaySound is off; otherwise the combo's SoundType picks the clip with the
    /// matching name.
    /// </summary>
    public void PlayNowSound(SpriteCombo spriteCombo)
    {
        if (PlaySound)
        {
            switch (spriteCombo.type)
            {
                case SoundType.dian:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/dian", 1);
                    break;
                case SoundType.heng:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/heng", 1);
                    break;
                case SoundType.henggou:
                     SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/henggou", 1);
                    break;
                case SoundType.hengpie:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengpie", 1);
                    break;
                case SoundType.hengpiewangou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengpiewangou", 1);
                    break;
                case SoundType.hengzhe:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengzhe", 1);
                    break;
                case SoundType.hengzhegou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengzhegou", 1);
                    break;
                case SoundType.hengzheti:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengzheti", 1);
                    break;
                case SoundType.hengzhewan:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengzhewan", 1);
                    break;
                case SoundType.hengzhewangou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengzhewangou", 1);
                    break;
                case SoundType.hengzhezhepie:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengzhezhepie", 1);
                    break;
                case SoundType.hengzhezhezhegou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/hengzhezhezhegou", 1);
                    break;
                case SoundType.na:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/na", 1);
                    break;
                case SoundType.pie:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/pie", 1);
                    break;
                case SoundType.piedian:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/piedian", 1);
                    break;
                case SoundType.piezhe:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/piezhe", 1);
                    break;
                case SoundType.shu:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/shu", 1);
                    break;
                case SoundType.shugou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/shugou", 1);
                    break;
                case SoundType.shuti:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/shuti", 1);
                    break;
                case SoundType.shuwangou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/shuwangou", 1);
                    break;
                case SoundType.shuzhe:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/shuzhe", 1);
                    break;
                case SoundType.shuzhepie:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/shuzhepie", 1);
                    break;
                case SoundType.shuzhezhegou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/shuzhezhegou", 1);
                    break;
                case SoundType.ti:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/ti", 1);
                    break;
                case SoundType.wangou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/wangou", 1);
                    break;
                case SoundType.wogou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/wogou", 1);
                    break;
                case SoundType.xiegou:
                    SZUtil.playSoundByResourcePath(gameObject, "Sound/Stroll/xiegou", 1);
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the fill added per step: speed divided by the sprite's length along its fill
    /// direction, read from localSize when the scale is 1. Any other direction uses the diagonal,
    /// so a 30x40 sprite at speed 7 gets 7 / 50 = 0.14.
    /// </summary>
    private float getIncrease(UISprite sprite)
    {
            float x = 0;
            float y = 0;
            if (sprite.gameObject.transform.localScale.x == 1 || sprite.gameObject.transform.localScale.y == 1)
            {
                x = sprite.localSize.x;
                y = sprite.localSize.y;
            }
            else
            {
                x = sprite.gameObject.transform.localScale.x;
                y = sprite.gameObject.transform.localScale.y;
            }

            if (sprite.fillDirection == UIBasicSprite.FillDirection.Horizontal)
            {
                return speed / x;
            }
            else if (sprite.fillDirection == UIBasicSprite.FillDirection.Vertical)
            {
                return speed / y;
            }
            else
            {
                return speed / Mathf.Sqrt(Mathf.Pow(x, 2) + Mathf.Pow(y, 2));
            }
    }

    /// <summary>
    /// Ignored while a combo is animating; otherwise it plays the combo at nowCombo.
    /// </summary>
    public void PlayCombos()
    {
        if (isComboPlaying == true)
        {
            return;
        }
        writeAllCount = 0;
        EndAllCoroutine();
        StartCoroutine("PlayPlayCombos");
    }

    /// <summary>
    /// Always restarts from the first combo, interrupting any running animation.
    /// </summary>
    public void PlayCombosStart()
    {
        writeAllCount = 0;
        nowCombo = 0;
        EndAllCoroutine();
        StartCoroutine("PlayPlayCombos");
    }

    /// <summary>
    /// Does nothing once every combo has been played, so unlike PlayCombos it does not wrap around
    /// to the start.
    /// </summary>
    public void PlayCombosToEnd()
    {
        if (nowCombo >= spriteCombos.Count)
            return;
        writeAllCount = 0;
        EndAllCoroutine();
        StartCoroutine("PlayPlayCombos");
    }

    /// <summary>
    /// Animates exactly one combo. It resets colours, wraps nowCombo past the end back to 0, and
    /// completes the previous combo. It then plays the sound, advances nowCombo, and fills this
    /// combo's sprites in order.
    /// </summary>
    IEnumerator PlayPlayCombos()
    {
        backSprite.color = backColor;
        foreach (UISprite sprite in spriteList)
        {
            sprite.color = writeColor;
        }

        // With 4 combos, nowCombo 4 wraps to 0, and the fills are cleared below so the character
        // is drawn again from blank.
        if (nowCombo >= spriteCombos.Count)
        {
            nowCombo = 0;
        }
        if (nowCombo == 0)
        {
            foreach (UISprite sprite in spriteList)
            {
                sprite.fillAmount = 0;
            }
        }

        isComboPlaying = true;

        float increaseLenth = 0;

        // The previous combo is completed instantly, because an earlier run may have been stopped
        // mid-fill by EndAllCoroutine.
        if (nowCombo > 0)
        {
            List<UISprite> tempSpriteList1 = spriteCombos[nowCombo - 1].sprites;
            foreach (UISprite sprite in tempSpriteList1)
            {
                sprite.fillAmount = 1;
            }
        }
        List<UISprite> tempSpriteList = spriteCombos[nowCombo].sprites;
        //播放声音
        PlayNowSound(spriteCombos[nowCombo]);
        // nowCombo is advanced before filling, so a stopped run still moves on to the next combo.
        nowCombo++;
        foreach (UISprite sprite in tempSpriteList)
        {
            increaseLenth = getIncrease(sprite);
            while (sprite.fillAmount < 1)
            {
                sprite.fillAmount += increaseLenth;
                yield return new WaitForSeconds(waitTime);
            }
        }
     
        // Waits one more frame before clearing the flag. A run stopped by EndAllCoroutine leaves
        // the flag true, and PlayCombos keeps returning early until PlayAll, PlayCombosStart or
        // PlayCombosToEnd runs.
        yield return null;
        isComboPlaying = false;
    }

    private void ResetWrite()
    {
        foreach (UISprite sprite in spriteList)
        {
            sprite.fillAmount = 0;
        }

        nowCombo = 0;
        writeAllCount = 0;
        isComboPlaying = false;

    }

    /// <summary>
    /// Both animations are started by name, which lets these name-based StopCoroutine calls stop
    /// them.
    /// </summary>
    private void EndAllCoroutine()
    {
        StopCoroutine("PlayAllCoroutine");
        StopCoroutine("PlayPlayCombos");
    }

    /// <summary>
    /// Stores the colours, so later plays reuse them, and applies them to the background and every
    /// stroke immediately.
    /// </summary>
    public void InitColor(Color back, Color write)
    {
        backColor = back;
        writeColor = write;
        backSprite.color = backColor;
        foreach (UISprite sprite in spriteList)
        {
            sprite.color = write;
        }

    }

    /// <summary>
    /// Applies the stored colours and empties every stroke, so only the background shows until a
    /// play method runs.
    /// </summary>
    void Start()
    {
        backSprite.color = backColor;
        foreach (UISprite sprite in spriteList)
        {
            sprite.color = writeColor;
        }
        foreach (UISprite sprite in spriteList)
        {
            sprite.fillAmount = 0;
        }
    }

   
    /// <summary>
    /// Every frame, each sprite is made fully transparent while it has no texture and opaque once
    /// it does.
    /// </summary>
    void Update()
    {
        if (backSprite.mainTexture == null)
        {
            backSprite.alpha = 0;
        }
        else
        {
            backSprite.alpha = 1;
        }
       
        foreach (UISprite sprite in spriteList)
        {
            if (sprite.mainTexture == null)
            {
                sprite.alpha = 0;
            }
            else
            {
                sprite.alpha = 1;
            }

        }
    }
}
