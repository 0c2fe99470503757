/*
 * One row of maskingword.txt: an id and the word it holds.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protomaskingword  
{
	public int id;
	public string word;
	public Protomaskingword(){
	}

}
