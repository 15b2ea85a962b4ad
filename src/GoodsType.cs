/*
 * Declares GoodsType, an enum with XiuLian as its only member.
 */
using UnityEngine;

public enum  GoodsType
{
	XiuLian, //修炼
}
