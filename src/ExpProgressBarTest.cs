/*
 * Test harness for UIExpProgressBarAcc. Awake starts the bar from originLevel, originExp and
 * expList. Each left or right mouse click adds or subtracts deltaExp, then shows the remaining and
 * max experience and the level change.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExpProgressBarTest : MonoBehaviour 
{
	public UIExpProgressBarAcc progress;
	
	public UILabel labelLevel;
	
	public UILabel labelExp;
	
	public int[] expList;
	
	public int originLevel;
	
	public int originExp;
	
	public int deltaExp;
	
	private int currentExp;
	
	void Awake()
	{
		List<int> list = new List<int>(expList);
		progress.Init(originLevel, originExp, list);
		
		labelExp.text = progress.RemainExp.ToString() + "/" + progress.MaxExp.ToString();
		labelLevel.text = progress.DeltaLevel.ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0))
		{
			// currentExp starts at 0, not originExp, so the first left click passes exactly
			// deltaExp to SetExp.
			currentExp += deltaExp;
			
			progress.SetExp(currentExp, true);
			
			labelExp.text = progress.RemainExp.ToString() + "/" + progress.MaxExp.ToString();
			labelLevel.text = progress.DeltaLevel.ToString();
		}
		
		if (Input.GetMouseButtonDown(1))
		{
			currentExp -= deltaExp;
			
			progress.SetExp(currentExp, true);
			
			labelExp.text = progress.RemainExp.ToString() + "/" + progress.MaxExp.ToString();
			labelLevel.text = progress.DeltaLevel.ToString();
		}
	}
}
