/*
 * Parsing helpers for the tab-separated table files. Each table manager derives from ProtoType,
 * splits a line into columns with StrSpliteLine and converts each column with a StrTo_ method.
 * List cells are written like [1,2,3], tuples and points like {x,y,z}, and point lists like
 * [{..},{..}]. Only StrTo_Int, StrTo_Float and StrTo_Point catch bad input and return 0, 0f or
 * Vector3.zero. The other converters let the Convert exception reach the table constructor.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
///  F#表格数据类型转换
/// </summary>
/// 
public class ProtoType
{
    public ProtoType()
    {

    }

    //拆分每一行的数据
    public List<string> StrSpliteLine(string Line)
    {
        List<string> nresult = new List<string>();
        // Split keeps empty pieces, so "a\t\tb" gives three columns with an empty middle one, and
        // column positions stay aligned with the file.
        string[] temp = Line.Split('\t');
        foreach (string temp2 in temp)
        {
            nresult.Add(temp2);
        }
        return nresult;
    }

    public long StrTo_Long(string Str)
    {
        return System.Convert.ToInt64(Str.Trim());
    }

    public short StrTo_Short(string Str)
    {
        // This converter neither trims nor catches, so an empty or non-numeric cell throws.
        return System.Convert.ToInt16(Str);
    }

    public int StrTo_Int(string Str)
    {
        try
        {
            // Any failure, such as an empty cell, "abc", or a value outside the int range, returns
            // 0 instead of throwing.
            return System.Convert.ToInt32(Str.Trim());
        }
        catch 
        {
            return 0;
        }
    }

    public double StrTo_Double(string Str)
    {
        return System.Convert.ToDouble(Str.Trim());
    }

    public float StrTo_Float(string Str)
    {
        try
        {
            return (float)(System.Convert.ToDouble(Str.Trim()));
        }
        catch (System.Exception)
        {
            return 0f;
        }
    }

    public string StrTo_String(string Str)
    {
        return Str.Trim();
    }

    ///拆分每一行的数据的List
    public List<int> StrTo_IntList(string Str)
    {
        List<int> nResult = new List<int>();

        // "[1,2,3]" yields 1, 2, 3. "[]" or an empty cell yields an empty list because empty
        // pieces are dropped, while a non-numeric piece throws.
        string[] Temp = Str.Trim().Split(new char[] { '[', ',', ']' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string Temp2 in Temp)
        {
            nResult.Add(System.Convert.ToInt32(Temp2));
        }

        return nResult;
    }

    ///拆分每一行的数据的List
    public List<short> StrTo_ShortList(string Str)
    {
        List<short> nResult = new List<short>();

        // Unlike the other list parsers, Str is not trimmed before splitting.
        string[] Temp = Str.Split(new char[] { '[', ',', ']' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string Temp2 in Temp)
        {
            nResult.Add(System.Convert.ToInt16(Temp2));
        }

        return nResult;
    }

    ///拆分每一行的数据的List
    public List<float> StrTo_FloatList(string Str)
    {
        List<float> nResult = new List<float>();

        string[] Temp = Str.Trim().Split(new char[] { '[', ',', ']' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string Temp2 in Temp)
        {
            nResult.Add((float)(System.Convert.ToDouble(Temp2)));
        }

        return nResult;
    }

    ///拆分每一行的数据的List
    public List<string> StrTo_StrList(string Str)
    {
        List<string> nResult = new List<string>();

        string[] Temp = Str.Trim().Split(new char[] { '[', ',', ']' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string Temp2 in Temp)
        {
            nResult.Add(Temp2);
        }

        return nResult;
    }

    ///拆分每一行的数据的List
    public List<string> TupleTo_StrList(string Str)
    {
        List<string> nResult = new List<string>();

        string[] Temp = Str.Trim().Split(new char[] { '{', ',', '}' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (string Temp2 in Temp)
        {
            nResult.Add(Temp2);
        }

        return nResult;
    }

    //格式化成所需要的坐标
    public Vector3 StrTo_Point(string Str)
    {
        // "{1,2,3}" gives (1, 2, 3). Fewer than three numbers, or a bad number, returns
        // Vector3.zero, and extra numbers are ignored.
        string[] Temp = Str.Trim().Split(new char[] { '{', ',', '}' }, System.StringSplitOptions.RemoveEmptyEntries);

        try
        {

            float X = (float)(System.Convert.ToDouble(Temp[0]));
            float Y = (float)(System.Convert.ToDouble(Temp[1]));
            float Z = (float)(System.Convert.ToDouble(Temp[2]));

            Vector3 nVector3 = new Vector3(X, Y, Z);

            return nVector3;
        }
        catch
        {
            return UnityEngine.Vector3.zero;
        }
    }

    //格式化成所需要的坐标列表
    public List<Vector3> StrTo_PointList(string Str)
    {
        string[] Temp = Str.Trim().Split(new char[] { '[', '{', ',', '}', ']' }, System.StringSplitOptions.RemoveEmptyEntries);

        List<Vector3> nList = new List<Vector3>();

        // All brackets are dropped first, and the numbers are then taken three at a time.
        // "[{1,2,3},{4,5,6}]" gives two points, while a count that is not a multiple of three
        // throws on the last group.
        for (int i = 0; i < Temp.Length; i += 3)
        {
            float X = (float)(System.Convert.ToDouble(Temp[i + 0]));
            float Y = (float)(System.Convert.ToDouble(Temp[i + 1]));
            float Z = (float)(System.Convert.ToDouble(Temp[i + 2]));

            Vector3 myVector3 = new Vector3(X, Y, Z);

            nList.Add(myVector3);
        }

        return nList;
    }

}
