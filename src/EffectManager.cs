/*
 * Lazily created shared instance that keeps a list of IAnimation objects; each update call
 * advances every live one and drops those whose isEnd returns true.
 */
using System.Collections.Generic;
using System.Collections;
using game;
public class EffectManager{
	private static EffectManager instance;

	private ArrayList animationList;

	public EffectManager() {
		animationList = new ArrayList();
	}

	public static EffectManager getSelf(){
		if (instance == null) {
			instance = new EffectManager();
		}
		return instance;
	}

	public void update(){
		IAnimation ia;
		for(int i=0;i<animationList.Count;i++){
			ia = (IAnimation) animationList[i];
			if(ia.isEnd()){
				animationList.Remove(ia);
				// Step back so the element shifted into slot i is not skipped.
				i--;
			}else{
				ia.update();
			}
		}
	}

	public void addAnimation(IAnimation animation){
		animationList.Add (animation);
	}

	public void clear(){
		animationList.Clear ();
	}
}
