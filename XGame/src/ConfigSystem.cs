/*
 * Loads every configuration table from the "config" asset bundle and merges localized strings into
 * XLocale. Read unpacks each asset into one shared memory stream and takes its leading string as a
 * type name. It then calls that type's static Read with the reader by reflection and records the
 * type, so Clear can later call the type's static Clear. Once all tables are loaded, LoadLocal
 * copies the bundled language table into XLocale and hasRead is set. ChangeLanguage rebuilds
 * XLocale from a plain-text file in streaming assets, adds the bundled table once Read has
 * succeeded, notifies the UI and saves the choice.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 设置系统。
/// </summary>
public class ConfigSystem : KernelSystem
{
    /// <summary>
    /// Set only when Read reaches the end of its try block; ChangeLanguage checks it before calling
    /// LoadLocal.
    /// </summary>
    private bool hasRead = false;
    /// <summary>
    /// Types whose static Read returned; a type is added only after its Read completes, so a table
    /// whose Read threw is not cleared by Clear.
    /// </summary>
    List<Type> ConfigList = new List<Type>();
    public ConfigSystem() 
    {
       
    }
	
    public override void Clear()
    {
        // 调用所有配置表的Clear方法
        for (int i = 0; i < ConfigList.Count; i++)
        {
            // Each table has its own try, so one failing Clear is logged and the remaining tables
            // are still cleared.
            try
            {
                if (ConfigList[i] != null)
                {
                    ConfigList[i].InvokeMember("Clear", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, null, null);
                }
            }
            catch (Exception e)
            {
                XDebug.LogException(e);
				
            }
        }
        // Emptying the list lets the next Read record the types again; a second Read without Clear
        // would add the same keys to each table's dictionary, where Dictionary.Add throws.
        ConfigList.Clear();
    }

    public override bool Init()
    {
        return true;
    }
	
    public override void OnQuit()
    {
    }

    public override void OnUpdate(float timespan)
    {
    }
	
	
	
	
	
    /// <summary>
    /// 读取所有配置。
    /// </summary>
    public void Read()
    {

        Stopwatch sw = new Stopwatch();
        sw.Start();
        string[] assetName = AssetBundleManager.GetAllAssetsNameFromBundle("config");

        try
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (XDatagramWriter dw = new XDatagramWriter(ms))
                {
                    using (XDatagramReader dr = new XDatagramReader(ms))
                    {
                        for (int i = 0; i < assetName.Length; i++)
                        {
                            TextAsset ta = GameApp.Asset.Load<TextAsset>("config/" + assetName[i]);
                            if (ta != null)
                            {
                                // Unpack
                                ms.SetLength(0);
                                // The stream was emptied first so bytes of a previous, longer
                                // asset cannot trail this one; rewinding after the write lets dr
                                // read from the start.
                                dw.Write(ta.bytes);
                                ms.Position = 0;
                                // The first value in each asset is the table's type name;
                                // Type.GetType returns null for a name it cannot resolve, and that
                                // asset is then skipped.
                                string typeName = dr.ReadString();
                                Type tableType = Type.GetType(typeName);
                                if (tableType != null)
                                {
                                    // Invokes that type's public static Read(XDatagramReader),
                                    // which consumes the rest of the stream; any exception here,
                                    // such as a missing method, ends the whole loop through the
                                    // outer catch, leaving later tables unloaded and hasRead
                                    // false.
                                    tableType.InvokeMember("Read", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.InvokeMethod, null, null, new object[] { dr });
                                    ConfigList.Add(tableType);
                                }
                            }
                            AssetBundleManager.UnloadAssetBundle("config");
                        }
                    }
                }
            }
			
			
            LoadLocal();
            hasRead = true;
            AssetBundleManager.UnloadAssetBundle("config");
        }
        catch (Exception e)
        {
            XDebug.LogException(e);
        }
		
        // The stopwatch covers the whole load, including a failed one, and the elapsed time is
        // logged.
        sw.Stop();
        XDebug.Log("SW:" + sw.Elapsed.ToString());
		
    }
	
    private string GetInitLocalFileName(SystemLanguage language)
    {
        // Chinese and ChineseSimplified map to LocalCN, ChineseTraditional to LocalTW, and every
        // other language, for example Japanese, to LocalEN.
        if(language == SystemLanguage.Chinese||
            language == SystemLanguage.ChineseSimplified)
        {
            return "Local/LocalCN.txt";
        }
        else if(language == SystemLanguage.ChineseTraditional)
        {
            return "Local/LocalTW.txt";
            
        }
        else
        {
            return "Local/LocalEN.txt";
        }
    }
	
	
    public void InitLocal(SystemLanguage language)
    {
        string assetPath = XUtility.StreamingAssetsPath(GetInitLocalFileName(language));
        string text = XUtility.ReadTextFromStreamingAssets(assetPath);
        using (StringReader sr = new StringReader(text))
        {
            while (sr.Peek() > -1)
            {
                string line = sr.ReadLine();
                string[] arr = line.Split('=');
                // Each line is key=text; only lines that split into exactly two parts are kept, so
                // "101=OK" stores "OK" under 101, while an empty line or "1=a=b" is skipped. A
                // non-numeric key makes int.Parse throw, and nothing here catches it.
                if (arr.Length == 2)
                {
                    XLocale.AddLan(int.Parse(arr[0]), arr[1]);
                }
            }
        }
    }
	
	
    public void LoadLocal()
    {
        // The bundle name comes from the lowercase string of XLocale.Language; a value printing as
        // "English" gives bundle "lan.english" and asset "lan.english/d_lan".
        string lan = "lan." + XLocale.Language.ToString().ToLower();
        TextAsset ta = GameApp.Asset.Load<TextAsset>(lan + "/d_lan");
        if (ta != null)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (XDatagramWriter dw = new XDatagramWriter(ms))
                {
                    using (XDatagramReader dr = new XDatagramReader(ms))
                    {
                        D_Lan.Clear();
                        dw.Write(ta.bytes);
                        ms.Position = 0;
                        // The leading type-name string is read and discarded, since the table type
                        // is fixed to D_Lan here.
                        dr.ReadString();
                        D_Lan.Read(dr);
                    }
                }
            }
        }
        XDebug.Log(D_Lan.List.Count);
        for (int i = 0; i < D_Lan.List.Count; i++)
        {
            XLocale.AddLan(D_Lan.List[i].ID, D_Lan.List[i].Language);

        }
		
        // Once its rows are copied into XLocale, the table is emptied, so D_Lan holds no rows
        // between calls.
        D_Lan.Clear();
        AssetBundleManager.UnloadAssetBundle(lan);
    }
	
	
    public void ChangeLanguage(SystemLanguage language)
    {
        // XLocale is emptied first, so only strings loaded for the new language remain.
        XLocale.Clear();
        InitLocal(language);
        if (hasRead)
        {
            LoadLocal();	
        }
        // DontRequireReceiver lets objects without an OnLocalization method ignore the broadcast
        // instead of raising an error.
        GameApp.Gui.MainCanvas.BroadcastMessage("OnLocalization", SendMessageOptions.DontRequireReceiver);
        // The language is stored as its enum integer under the key built by CommonSettings.
        PlayerPrefs.SetInt(CommonSettings.GetPlayerPrefsKey("Language"), (int)language);
    }
}
