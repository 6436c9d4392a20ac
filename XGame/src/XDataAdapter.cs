/*
 * Contract for turning an XTable into a string and back.
 */
using UnityEngine;  

public interface XDataAdapter
{
    string GetString(XTable table);

    XTable GetTable(string str);
}
