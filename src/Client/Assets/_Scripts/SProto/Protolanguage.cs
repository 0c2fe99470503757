/*
 * One row of language.txt: an id paired with its character text.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protolanguage  
{
	public int id;
	public string character;
	public Protolanguage(){
	}

}
