/*
 * Shows the logged-in student's junior book with its name and a summary of its character counts.
 * Setting Data runs two queries on separate RemoteDataManager instances, one for all characters
 * and one for those required to be written. Each count goes through the All or WriteCount setter,
 * and the info text is composed only once both differ from -1. OnEnable and ChangeBook both load
 * the book from StudentConfig.JuniorBid.
 */
using UnityEngine;

public class BookSelectButtonContral : GlobalBase {
    public UILabel nameLabel;
    public UILabel infoLabel;
    public ShowObject showSelect;
    public RemoteDataManager remoteDataManager;
    public RemoteDataManager remoteDataManager2;

    Book data;

    /// <summary>
    /// -1 marks a count that is not loaded yet; the info label is written only when both counts
    /// differ from -1.
    /// </summary>
    public int all = -1;

    public int writeCount = -1;

    public Book Data
    {
        get
        {
            return data;
        }
        set
        {
            data = value;
            // Clearing Data blanks only the name; infoLabel and the stored counts keep their last
            // values.
            if (data == null)
            {
                nameLabel.text = string.Empty;
                return;
            }

            nameLabel.text = data.Name;

            InitAllCount();
            InitWriteCount();
        }
    }

    int All
    {
        get
        {
            return all;
        }
        set
        {
            all = value;

            // Example: all = 120 arrives while writeCount is still -1, so nothing is shown. When
            // WriteCount later becomes 60, its setter writes the sentence with 120 and 60.
            if (writeCount != -1)
            {
                infoLabel.text = "一共" + all.ToString() + "个生字，其中要求会写的有" + writeCount.ToString() + "个。";
            }
        }
    }

    int WriteCount
    {
        get
        {
            return writeCount;
        }
        set
        {
            writeCount = value;

            if (all != -1)
            {
                infoLabel.text = "一共" + all.ToString() + "个生字，其中要求会写的有" + writeCount.ToString() + "个。";
            }
        }
    }

    public void ChangeBook()
    {
        Data = SZUtil.GetBook(getStudentInfoManager().StudentConfig.JuniorBid);
    }



    void InitAllCount()
    {
        int count = 0;
        try
        {
            // A returned -1 is ignored, and any exception ends the method, so All keeps its
            // previous value in both cases.
            count = remoteDataManager.QueryCharacterCountByBookId(data.Id.ToString(), false, this.gameObject, "InitAllCount");
        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
            return;
        }
        catch (System.Exception)
        {
            return;
        }

        if (count != -1)
        {
            All = count;
        }
    }

    void InitWriteCount()
    {
        int count = 0;
        try
        {
            // The true argument asks for the write-required count. The -1 and exception handling
            // match InitAllCount.
            count = remoteDataManager2.QueryCharacterCountByBookId(data.Id.ToString(), true, this.gameObject, "InitWriteCount");
        }
        catch (UnityException e)
        {
            Debug.Log(e.Message);
            return;
        }
        catch (System.Exception)
        {
            return;
        }

        if (count != -1)
        {
            WriteCount = count;
        }
    }

    void OnEnable()
    {
        // A logged-out student gets an empty name label instead of a book lookup.
        if (!getStudentInfoManager().IsLogin)
        {
            Data = null;
            return;
        }

        Data = SZUtil.GetBook(getStudentInfoManager().StudentConfig.JuniorBid);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
