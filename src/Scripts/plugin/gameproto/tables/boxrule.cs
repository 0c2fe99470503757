using UnityEngine;

/// <summary>
/// Plain data holder with public fields and no parsing of its own.
/// </summary>
public class Protoboxrule
{
	public	int				type;				// 类型
	public	int				boxtime;				// 宝箱时间
	public	string				icon;				// 图标		
}
