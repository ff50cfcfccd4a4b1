/*
 * Loads a bad-word list from the application package into a persistent copy, then indexes it by
 * first character so Filter, IsBadwordHere and GetBadwordHere can scan text position by position.
 * Each entry is normalized (full-width to half-width, lower case) and stored as its remainder in
 * the WordGroup for its first character. Check then matches that remainder against the following
 * text, skipping characters that are not CJK ideographs, ASCII digits or letters. The scans share
 * cursor fields with Check, so each begins with ResetData, and they report no match until loading
 * succeeds. A second loader fills a name table for GetRandomName.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Beebyte.Obfuscator;

/// <summary>
/// 屏蔽词消噪音，替换星号等
/// </summary>
public class WordsFilter : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; later instances leave it unchanged.
    /// </summary>
    public static WordsFilter instance;
    /// <summary>
    /// 16 bit Unicode   >= 65535 null
    /// </summary>
    WordGroup[] MEMORYLEXICON = new WordGroup[65535];
    string txtPath = string.Empty;
    string dictionaryPath = string.Empty;
    public string DictionaryPath { set { dictionaryPath = value; } get { return dictionaryPath; } }
    bool isInitDone = false;

    /// <summary>
    /// Text under scan, shared with Check; each public scan sets it from its argument.
    /// </summary>
    string sourctText = string.Empty;
    public string SourctText { set { sourctText = value; } get { return sourctText; } }
    /// <summary>
    /// cursor is the scan position. Check sets nextCursor to the next character it compares and
    /// wordlenght to how many characters past cursor a match spans, noise included.
    /// </summary>
    int cursor = 0;//锚点
    int wordlenght = 0;//语素长度
    int nextCursor = 0;
    //敏感字符词典
    List<string> illegalWords = new List<string>();

    public List<string> IllegalWords { get { return illegalWords; } }

    /// <summary>
    /// Name parts loaded by LoadTxt; GetRandomName joins one random line from each, in this order.
    /// </summary>
    private string[] randomNameTxtPath = new string[]
    {
        "part1.txt",
        "part2.txt",
        "part3.txt",
    };

    Dictionary<string, string[]> randomNameDic = new Dictionary<string, string[]>();


    void Awake()
    {
        txtPath = GetWriteToTxtPath();
        if (instance == null)
            instance = this;
    }

    /// <summary>
    /// Yielding a non-null value waits one frame before the load starts.
    /// </summary>
    IEnumerator Start()
    {
        yield return 1;
        StartCoroutine(LoadBadWordTxt());

    }

    /// <summary>
    /// Missing or empty parts are logged and skipped, so the result can be shorter or empty.
    /// </summary>
    public string GetRandomName()
    {
        string name = string.Empty;

        for (int i = 0; i < randomNameTxtPath.Length; i++)
        {
            if(!randomNameDic.ContainsKey(randomNameTxtPath[i]))
            {
                Debug.LogError(randomNameTxtPath[i] + "随机名字库尚未初始化");
            }
            else
            {
                string[] nameArry = randomNameDic[randomNameTxtPath[i]];
                if(nameArry.Length<=0)
                {
                    Debug.LogError(randomNameTxtPath[i] + "随机名字库无内容");
                }
                else
                {
                    name += nameArry[UnityEngine.Random.Range(0, nameArry.Length)];
                }
            }
        }
        return name;
    }

    /// <summary>
    /// 加载敏感字符词库
    /// </summary>
	[SkipRename]
	IEnumerator LoadBadWordTxt()
    {
        //加载的时候用此路径，因为这是native让他读的路径!!!!
        WWW www = new WWW(GetBadWordTxtPath());

        yield return www;

        if (string.IsNullOrEmpty(www.error) && www.isDone)
        {
            DebugGame.Log("txt加载成功:" + GetBadWordTxtPath());

            // The packaged list is copied to persistent storage only if no copy exists yet; an
            // existing copy is kept, and that copy is what LoadDictionary reads.
            if (!File.Exists(txtPath))
            {
                DebugGame.Log("txt写入成功:" + txtPath);
                File.WriteAllText(txtPath, www.text);
            }

            LoadDictionary();
        }
        else
        {
            // With loading failed, the scans report no match and Filter returns its input.
            isInitDone = false;
            DebugGame.LogError("txt加载失败:" + GetBadWordTxtPath() + "/n" + www.error);
        }
    }

	[SkipRename]
    IEnumerator LoadTxt(string filename)
    {
        string writePath = GetWritePath(filename);

        //加载的时候用此路径，因为这是native让他读的路径!!!!
        WWW www = new WWW(GetTxtPath(filename));

        yield return www;

        if (string.IsNullOrEmpty(www.error) && www.isDone)
        {
            if (!File.Exists(writePath))
            {
                File.WriteAllText(writePath, www.text);
            }

            //写入sd卡需要时间，所以要等一下
            yield return new WaitForSeconds(1.0f);
            // Reads the persistent copy, one entry per line, into the table keyed by file name.
            LoadTxtToArray(filename);
        }
        else
        {
            DebugGame.LogError("txt加载失败:" + GetTxtPath(filename) + "/n" + www.error);
        }
    }

    string GetWriteToTxtPath()
    {
        string str = Application.persistentDataPath+"/"+ "badwords.txt";
        return str;
    }

    string GetBadWordTxtPath()
    {
        string str;
        // Points into the application package's assets folder, the form WWW reads from on Android.
        str = "jar:file://" + Application.dataPath + "!/assets/";
        if (str != string.Empty)
            str += "badwords.txt";
        return str;
    }

    /// <summary>
    /// 写到手机的路径
    /// </summary>
    /// <returns></returns>
    string GetWritePath(string filename)
    {
        string path = Application.persistentDataPath + "/" + filename;
        
        return path;
    }

    /// <summary>
    /// WWW加载的时候用此路径，因为这是native让他读的路径!!!!
    /// </summary>
    /// <returns></returns>
    string GetTxtPath(string filename)
    {
        string str;
        str = "jar:file://" + Application.dataPath + "!/assets/";
		if( str!=string.Empty )
			str += filename;
        return str;
    }
    #region 其他方法

    /// <summary>
    /// 判断是否为CHS字符
    /// </summary>
    private bool isCHS(char character)
    {
        // 0x4E00 to 0x9FA5 is the CJK Unified Ideographs block; together with ASCII digits and
        // letters, these are the characters Check treats as meaningful.
        int code = (int)character;
        if (code >= 0x4E00 && code <= 0x9FA5) return true;
        return false;
    }
    /// <summary>
    /// 判断是否为数字
    /// </summary>
    private bool isNum(char character)
    {
        int code = (int)character;
        if (code >= 48 && code <= 57) return true;
        return false;
    }
    /// <summary>
    /// 判断是否为字母
    /// </summary>
    private bool isAlphabet(char character)
    {
        int code = (int)character;
        if ((code >= 97 && code <= 122) || (code >= 65 && code <= 90))
            return true;
        return false;
    }

    /// <summary>
    /// 将全角数字转换为半角数字
    /// </summary>
    private string ToDBC(string input)
    {
        // The ideographic space (12288) becomes an ASCII space, and full-width forms 65281 to
        // 65374 shift down by 65248 to ASCII. For example, full-width 'Ａ' (65313) becomes 65, 'A',
        // and lower-casing gives 'a'. Entries and scanned text both pass through this, so matching
        // ignores width and case.
        char[] c = input.ToCharArray();
        for (int i = 0; i < c.Length; i++)
        {
            if (c[i] == 12288)
            {
                c[i] = (char)32;
                continue;
            }
            if (c[i] > 65280 && c[i] < 65375)
                c[i] = (char)(c[i] - 65248);
        }
        return new string(c).ToLower();
    }

  

    /// <summary>
    /// Replaces any earlier lines for the same file name; does nothing if the copy is missing.
    /// </summary>
    void LoadTxtToArray(string filename)
    {
        string writePath = GetWritePath(filename);
        if (File.Exists(writePath))
        {
            string[] nameArry = File.ReadAllLines(writePath, Encoding.Default);
            if(randomNameDic.ContainsKey(filename))
            {
                randomNameDic[filename] = nameArry;
            }
            else
            {
                randomNameDic.Add(filename, nameArry);
            }
        }
    }

    /// <summary>
    /// 将txt的屏蔽词库加载到字典里
    /// </summary>
    void LoadDictionary()
    {
        // Marks loading done and clears every slot before refilling, so a reload does not
        // duplicate words.
        if (File.Exists(txtPath))
        {
            isInitDone = true;
            System.Array.Clear(MEMORYLEXICON, 0, MEMORYLEXICON.Length);
            string[] str = File.ReadAllLines(txtPath, Encoding.Default);
            foreach (string s in str)
            {
                string temp = ToDBC(s);
                if (temp.Length > 0)
                {
                    // Empty lines are skipped. Entry "abc" goes to slot 'a' as remainder "bc", and
                    // a one-character entry stores an empty remainder.
                    WordGroup set = MEMORYLEXICON[temp[0]];
                    if (null == set)
                    {
                        set = new WordGroup();//按照首字母放入拥有词组的对象(可以去掉s加上[])
                        MEMORYLEXICON[temp[0]] = set;
                    }
                    set.Add(temp.Substring(1));
                }
            }
        }
    }

    /// <summary>
    /// 对文本进行监测读取锚点后的字符串在黑名单中
    /// </summary>
    private bool Check(string blackWord)
    {
        wordlenght = 0;//必须置零
        // Matching starts at the character after cursor, because the character at cursor was
        // already found through its lexicon slot.
        nextCursor = cursor + 1;
        string normalText = ToDBC(sourctText);
        bool has = false;
        int result = 0;
        //blacWord 是屏蔽词群中的某个词的余下部分，只要在文本中的后续字符中有吻合的，那就说明，匹配上了。
        for (int i = 0; i < blackWord.Length; ++i)
        {
            int offSet = 0;
            if (nextCursor >= sourctText.Length)
                break;
            for (int j = nextCursor; j < sourctText.Length; j++)
            {
                //根据判断字符是否为关键字或者屏蔽词框选干扰词
                if (!isCHS(normalText[j]) && !isNum(normalText[j]) && !isAlphabet(normalText[j]))
                {
                    // Characters that are not ideographs, digits or letters are skipped as noise
                    // and counted in wordlenght, so replacement covers them too.
                    offSet++;
                    if (nextCursor + offSet >= sourctText.Length)
                        break;
                    ++wordlenght;
                }
                else { break; }
            }
            if (nextCursor + offSet >= sourctText.Length)
                break;
            // Trace for entry "abc" and text "a-b c" with cursor 0: '-' is skipped, 'b' matches, '
            // ' is skipped and 'c' matches. result ends at 1, the last index of "bc", and
            // wordlenght is 4, so the match covers all five characters.
            if (blackWord[i] == normalText[nextCursor + offSet])
            {
                result = i;
                has = true;
            }
            else {
                has = false;
                break;
            }
            nextCursor = nextCursor + 1 + offSet;
            ++wordlenght;
        }
        // has stays true only if the last remainder character was matched; running out of text
        // earlier fails the match.
        if (result != blackWord.Length - 1)
        {
            has = false;
        }
        return has;
    }

    /// <summary>
    /// 检查内容是否出现问题。
    /// </summary>
    public string Filter(string checktext, char replaceChar)
    {
        // Until the lexicon loads, text is returned unchanged; empty text returns empty.
        if (!isInitDone)
            return checktext;

        ResetData();
        sourctText = checktext;
        if (sourctText != string.Empty)
        {
            // Replacement works on the original characters, so unmatched text keeps its own width
            // and case.
            char[] ChstringArray = sourctText.ToCharArray();
            for (int index = 0; index < SourctText.Length; index++)
            {
                // The first character is looked up in its normalized form, and Check compares
                // the rest against the normalized text too.
                WordGroup set = MEMORYLEXICON[ToDBC(SourctText)[index]];
                if (set != null)
                {
                    //循环屏蔽词库
                    for (int i = 0; i < set.Count(); i++)
                    {
                        string val = set.GetWord(i);
                        //如果是单个屏蔽字，或者Check, true表示当前读取锚点位置加上满足这个屏蔽词序列后的语素长度是吻合这个屏蔽词的，然后进行替换。
                        if (val.Length == 0 || Check(val))
                        {
                            string str = string.Empty;
                            // Replaces the match start and the wordlenght characters after it,
                            // stopping at the end of the text; in the trace in Check, five
                            // characters become replaceChar.
                            for (int j = 0; j < wordlenght + 1; j++)
                            {
                                if (ChstringArray.Length > j + cursor)
                                {
                                    str += ChstringArray[j + cursor];
                                    ChstringArray[j + cursor] = replaceChar;
                                }
                            }
                            // cursor and index advance together past the replaced span, so the
                            // loop's increments land on the character after it.
                            cursor = cursor + wordlenght;
                            index = index + wordlenght;
                        }
                    }
                }
                cursor++;
            }
            return new string(ChstringArray);
        }
        return string.Empty;
    }

    /// <summary>
    /// 检查内容是否出现问题，只检查，并不替换。
    /// </summary>
    public bool IsBadwordHere(string checktext)
    {
        if (!isInitDone)
            return false;

        // Same scan as Filter, but returns true at the first match without changing anything.
        ResetData();
        sourctText = checktext;
        if (sourctText != string.Empty)
        {
            char[] ChstringArray = sourctText.ToCharArray();
            for (int index = 0; index < SourctText.Length; index++)
            {
                //以当前下标作为首字母查找对应字符对象 (查找代替循环) 如:在字符对象下查找"我"的余下部分 
                WordGroup set = MEMORYLEXICON[ToDBC(SourctText)[index]];
                if (set != null)
                {
                    //循环屏蔽词库 查询每个词组
                    for (int i = 0; i < set.Count(); i++)
                    {
                        string val = set.GetWord(i);
                        //如果是屏蔽词，或者Check, true表示当前读取锚点位置加上满足这个屏蔽词序列后的语素长度是吻合这个屏蔽词的，然后进行替换。
                        if (val.Length == 0 || Check(val))
                        {
                            return true;
                        }
                    }
                }
                cursor++;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查内容是否出现问题，只检查，并输出屏蔽词。带前置字符
    /// </summary>
    public string GetBadwordHere(string checktext)
    {
        if (!isInitDone)
            return string.Empty;

        ResetData();
        sourctText = checktext;
        if (sourctText != string.Empty)
        {
            char[] ChstringArray = sourctText.ToCharArray();
            for (int index = 0; index < SourctText.Length; index++)
            {
                //以当前下标作为首字母查找对应字符对象 (查找代替循环) 如:在字符对象下查找"我"的余下部分 
                WordGroup set = MEMORYLEXICON[ToDBC(SourctText)[index]];
                if (set != null)
                {
                
                    //循环屏蔽词库 查询每个词组
                    for (int i = 0; i < set.Count(); i++)
                    {
                        string val = set.GetWord(i);
                        //如果是屏蔽词，或者Check, true表示当前读取锚点位置加上满足这个屏蔽词序列后的语素长度是吻合这个屏蔽词的，然后进行替换。
                        if (val.Length == 0 || Check(val))
                        {
                            // Returns the original first character plus the stored remainder,
                            // which is in normalized form; for text "Abc" and entry "abc" the
                            // result is "A" + "bc".
                            return sourctText[index] + set.GetWord(i);
                        }
                    }
                }
                cursor++;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 重置
    /// </summary>
    void ResetData()
    {
        // Needed before each scan because the previous scan leaves its positions in these shared
        // fields.
        cursor = 0;
        wordlenght = 0;
        nextCursor = 0;
    }

    #endregion


}



/// <summary>
/// Holds the remainders of bad words that share one first character, in file order.
/// </summary>
class WordGroup
{
    List<string> groupList;
    public WordGroup()
    {
        this.groupList = new List<string>();
    }
    public void Add(string word)
    {
        groupList.Add(word);
    }
    public int Count()
    {
        return groupList.Count;
    }
    public string GetWord(int index)
    {
        return groupList[index];
    }
}
