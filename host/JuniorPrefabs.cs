// Host example: the textbook ("junior") course's prefabs: the lesson list with its book button, the lesson item,
// the book's dictionary and the book selection (opened inside the list, which its save refreshes).
using System.Collections.Generic;
using UnityEngine;

public static partial class GamePrefabs
{
    /// <summary>The chosen book, six lessons a page with arrows, and the book selection shown inside this window.</summary>
    public static GameObject JuniorDayListWindow()
    {
        // Window returns the root object and its WindowBase; the content goes under window.window,
        // while the controllers sit on the root.
        WindowBase window;
        GameObject go = Window("JuniorDayListWindow", out window);
        GameObject body = window.window;
        JuniorDayListWindowContral list = go.AddComponent<JuniorDayListWindowContral>();
        GameObject bookSelect = BookSelectWindow();
        list.showSelect = Child<ShowObject>(go, "BookSelect");
        list.showSelect.showPrefab = bookSelect;
        list.showSelect.parentObj = go;
        list.selectButton = BookSelectButton(body, list.showSelect);
        list.grid = Child<UIGrid>(body, "Grid");
        // Three lessons a line make two rows for a six-lesson page.
        list.grid.maxPerLine = 3;
        list.itemPrefab = LessonButton();
        list.remoteDataManager = RemoteData(body);
        list.nowPageLabel = Label(body, "Page");
        list.preButton = Button(body, "PreButton", list, "PrePage").gameObject;
        list.nextButton = Button(body, "NextButton", list, "NextPage").gameObject;
        ShowObject dict = Child<ShowObject>(body, "DictButton");
        // The dictionary opens with this window's root as parentObj.
        dict.showPrefab = JuniorDictWindow(bookSelect);
        dict.parentObj = go;
        Label(dict.gameObject, "Label", "生字表");
        dict.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(dict, "ShowNoRet"));
        Button(body, "CloseButton", window, "Close");
        return go;
    }

    /// <summary>The chosen book's characters fifteen a page, with its own book button (opened inside the lesson list).</summary>
    static GameObject JuniorDictWindow(GameObject bookSelect)
    {
        WindowBase window;
        GameObject go = Window("JuniorDictWindow", out window);
        GameObject body = window.window;
        JuniorDictWindowContral dict = go.AddComponent<JuniorDictWindowContral>();
        ShowObject showSelect = Child<ShowObject>(go, "BookSelect");
        showSelect.showPrefab = bookSelect;
        showSelect.parentObj = go;
        dict.selectButton = BookSelectButton(body, showSelect);
        dict.grid = Child<UIGrid>(body, "Grid");
        // Five characters a line make three rows for a fifteen-character page.
        dict.grid.maxPerLine = 5;
        dict.remoteDataManager = RemoteData(body);
        dict.nowPageLabel = Label(body, "Page");
        dict.preButton = Button(body, "PreButton", dict, "PrePage").gameObject;
        dict.nextButton = Button(body, "NextButton", dict, "NextPage").gameObject;
        Button(body, "CloseButton", window, "Close");
        // The common dictionary window is built here only so its item prefab can be reused, so
        // characters look the same in both dictionaries.
        dict.itemPrefab = DictWindow().GetComponent<DictWindowContral>().itemPrefab; // the common dictionary's character
        return go;
    }

    /// <summary>The chosen book's name and character counts; a click opens the book selection.</summary>
    static BookSelectButtonContral BookSelectButton(GameObject parent, ShowObject showSelect)
    {
        // Two separate remote data managers sit on the button object, in two fields. The same
        // ShowObject is stored and also called by the click.
        BookSelectButtonContral button = Child<BookSelectButtonContral>(parent, "BookButton");
        button.nameLabel = Label(button.gameObject, "Name");
        button.infoLabel = Label(button.gameObject, "Info");
        button.remoteDataManager = RemoteData(button.gameObject);
        button.remoteDataManager2 = RemoteData(button.gameObject);
        button.showSelect = showSelect;
        button.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate(showSelect, "ShowNoRet"));
        return button;
    }

    /// <summary>A lesson: number, "第N课", state background, lock, stars; a click studies it.</summary>
    static GameObject LessonButton()
    {
        GameObject go = StandIn.NewPrefab("LessonButton");
        // Two controllers share the lesson object: LessonButtonContral for its look and
        // StudyButtonContral, which gets the data request.
        LessonButtonContral lesson = go.AddComponent<LessonButtonContral>();
        StudyButtonContral study = go.AddComponent<StudyButtonContral>();
        study.dataRequestBase = Request(go, true);
        lesson.background = go.AddComponent<UISprite>();
        lesson.num = Label(go, "Num");
        Label(go, "Prefix", "第");
        lesson.hanNum = Label(go, "Name");
        lesson.lockObj = StandIn.NewChild(go, "Lock");
        lesson.showUnStudyObj = Child<ShowObject>(go, "NotYet");
        lesson.showUnStudyObj.showPrefab = Notice("UnStudyWindow", "还没学到这一课哦，先学好今天的吧");
        lesson.showVIPOnly = Child<ShowObject>(go, "VIPOnly");
        lesson.showVIPOnly.showPrefab = Notice("VIPOnlyWindow", "开通会员后才能学习这一课");
        // The study controller shares the lesson's VIP notice, so both open the same window.
        study.showVipOnly = lesson.showVIPOnly;
        lesson.starControl = Child<JuniorDayStarControl>(go, "Stars");
        lesson.starControl.remoteDataManager = RemoteData(lesson.starControl.gameObject);
        lesson.starControl.starSpriteList = new List<UISprite>();
        for (int i = 1; i <= 3; i++)
        {
            lesson.starControl.starSpriteList.Add(Child<UISprite>(lesson.starControl.gameObject, "Star" + i));
        }
        // A click goes to StartStudy on LessonButtonContral, not to the study controller.
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(lesson, "StartStudy"));
        return go;
    }

    /// <summary>The book selection: one toggle per book in the radio field JuniorBid of the StudentConfig form.</summary>
    static GameObject BookSelectWindow()
    {
        WindowBase window;
        GameObject go = Window("BookSelectWindow", out window);
        ResultBase result = go.AddComponent<ResultBase>();
        FormBase form = go.AddComponent<FormBase>();
        BookSelectWindowContral select = go.AddComponent<BookSelectWindowContral>();
        select.resultBase = result;
        select.formBase = form;
        select.dataRequestBase = Request(go, true);
        select.title = Child<UISprite>(window.window, "Title");
        select.tips = StandIn.NewChild(window.window, "Tips");
        select.grid = Child<UIGrid>(window.window, "JuniorBid");
        // The grid named JuniorBid also serves as the form field, a CheckBox-type FieldBase with a
        // FieldValueBase, holding the book toggles.
        select.grid.gameObject.AddComponent<FieldBase>().type = FieldBase.FieldType.CheckBox;
        select.grid.gameObject.AddComponent<FieldValueBase>();
        select.itemPrefab = StandIn.NewPrefab("BookItem");
        UIToggle toggle = select.itemPrefab.AddComponent<UIToggle>();
        BookItemContral item = select.itemPrefab.AddComponent<BookItemContral>();
        item.back = Child<UISprite>(select.itemPrefab, "Back");
        item.anim = select.itemPrefab.AddComponent<AnimBase>();
        // Every change of a book toggle calls SetChoose on that item.
        toggle.onChange.Add(new EventDelegate(item, "SetChoose"));
        // The field submitButton is a UISprite, so one is added to the button's object; clicking
        // calls ChangeBook.
        select.submitButton = Button(window.window, "SubmitButton", select, "ChangeBook").gameObject.AddComponent<UISprite>();
        select.closeButton = Button(window.window, "CloseButton", window, "Close").gameObject;
        return go;
    }
}
