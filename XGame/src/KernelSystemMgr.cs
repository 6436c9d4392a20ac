/*
 * Owns the game's KernelSystem instances, created by Set in registration order and looked up by
 * type with Get. Lifecycle calls run over the list in that order, except Quit, which runs it
 * backwards; len caches the count every loop uses.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 系统管理器
/// </summary>
public class KernelSystemMgr
{
    private List<KernelSystem> SystemList = new List<KernelSystem>();

    private Dictionary<Type, KernelSystem> SystemDictionary = new Dictionary<Type, KernelSystem>();

    private int len = 0;

    public void Set<T>() where T : KernelSystem, new()
    {
        T t = new T();
        SystemList.Add(t);
        // Registering the same type twice throws from Dictionary.Add.
        SystemDictionary.Add(typeof(T), t);
        len = SystemList.Count;
    }

    public KernelSystem Get<T>() where T : KernelSystem
    {
        // Returns the base type, so callers cast to T; an unregistered type throws
        // KeyNotFoundException.
        return SystemDictionary[typeof(T)];
    }

    public void Clear()
    {
        for (int i = 0; i < len; ++i)
        {
            SystemList[i].Clear();
        }
    }

    public void Quit()
    {
        // Reverse works in place, so systems quit newest first and the list keeps that order
        // afterwards.
        SystemList.Reverse();
        for (int i = 0; i < len; ++i)
        {
            SystemList[i].OnQuit();
        }
    }

    public void Save()
    {

    }

    public void Load()
    {
    }

    public void Init()
    {

        len = SystemList.Count;

        for (int i = 0; i < len; ++i)
        {
            SystemList[i].Init();
        }
    }

    public void OnUpdate(float timespan)
    {
        // One try spans the whole loop, so an exception from any system skips the systems after it
        // for this update and is only logged.
        try
        {
            for (int i = 0; i < len; ++i)
            {
                SystemList[i].OnUpdate(timespan);
            }
        }
        catch (Exception e)
        {
            XDebug.LogException(e);
        }
    }

    public void OnEnterGame()
    {

        for (int i = 0; i < len; ++i)
        {
            SystemList[i].OnEnterGame();
        }
    }
}
