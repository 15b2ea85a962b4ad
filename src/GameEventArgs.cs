/*
 * Event-argument type that carries no data beyond the base EventArgs.
 */
using System;



public class GameEventArgs:EventArgs{

	public GameEventArgs(){
	}
}
