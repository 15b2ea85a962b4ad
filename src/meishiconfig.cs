/*
 * Plain record of an integer id and two text fields.
 */
using UnityEngine;

public class meishiconfig{
    public int id;
    public string time;
	public string effect;
}
