/*
 * One row of test.txt exercising each converter: float, int and string lists, a Vector3 point and
 * a Vector3 list.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public class Prototest  
{
	public int key;
	public string test_string;
	public float test_float;
	public List<int> test_list_int;
	public List<string> test_list_string;
	public Vector3 test_point;
	public List<Vector3> test_point_list;
	public Prototest(){
	}

}
