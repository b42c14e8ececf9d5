/*
 * Flashes a GameObject by ping-ponging the "_Mult" float on each child SpriteRenderer's material
 * from 1 to 2 and back, over two 0.2-second iterations.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ClickEffectAnim : MonoBehaviour
{
	public static void Add(GameObject go, Action callback = null)
	{
		var srs = go.GetComponentsInChildren<SpriteRenderer>();
		Dictionary<SpriteRenderer, Material> oldMats = new Dictionary<SpriteRenderer, Material>();
		var cfg = new GoTweenConfig().addTweenProperty(new FloatCallbackTweenProterty(1.0f, 2.0f, obj => {
			try {
				foreach (var sr in srs) {
					// Every tween step records each renderer's shared material once, so the
					// completion handler can put it back.
					if (!oldMats.ContainsKey(sr)) {
						oldMats.Add(sr, sr.sharedMaterial);
					}
					sr.material.SetFloat("_Mult", obj);
				}
			} catch {
			}
		}));
		cfg.loopType = GoLoopType.PingPong;
		cfg.setIterations(2);
		// Materials are restored only when a callback is given, and the callback runs before the
		// restore.
		if (callback != null) {
			cfg.onComplete(obj => {
				callback();
				foreach (var sr in srs) 
				{
					if (sr == null)
					{
						return;
					}
					sr.material = oldMats[sr];
				}
				oldMats.Clear();
			});
		}
		Go.to(go, 0.2f, cfg);
	}
}
