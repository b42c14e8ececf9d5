/*
 * Fills one property row with its name, icon and current value, plus a next-value column. That
 * column shows an increase in the up-arrow sprite's colour, or -- when there is no increase; a
 * nextPropVal of -1 means there is no next value. OnPress forwards each press and release to
 * pressHandler along with the row's transform and property name.
 */
using UnityEngine;
using System;

public class GeneralPropItem : MonoBehaviour
{
	public UILabel lblPropName;
	public UILabel lblPropValue;
	public UILabel lblNextPropValue;
	public UISprite propIcon;
	public UISprite sprUp;
	
	public Action<Transform, string, bool> pressHandler;
	private string propName;
	
	public void SetData(string propName, int propVal, int nextPropVal, bool isShowUp = false)
	{
		this.propName = propName;
		lblPropName.text = DI18n.T("common." + propName);
		
		propIcon.spriteName = "general_" + propName;
		
		if (nextPropVal == -1 || propVal >= nextPropVal)
		{
			lblNextPropValue.text = "--";
			lblNextPropValue.color = new Color(255f/255, 248f/255, 202f/255);
		}

		bool isChange = false;
		if(propName.Equals("growrate"))
		{
			// growrate values are converted to a ratio and shown as a percentage rounded to two
			// decimals. A ratio of 0.12345 shows 12.35%, and the next column shows the rounded
			// difference.
			double currentValue = App.GameFormula.GeneralEnhanceNumber2Ratio(propVal);
			double nextValue = App.GameFormula.GeneralEnhanceNumber2Ratio(nextPropVal);
			nextValue = Math.Round((double)(nextValue-currentValue), 4)*100;
			currentValue = Math.Round((double)currentValue, 4)*100;
			lblPropValue.text = currentValue.ToString() + "%";
			if(nextPropVal > propVal)
			{
				lblNextPropValue.text = "+ " + nextValue.ToString() + "%";
                isChange = true;
			}
		}
		else
		{
            if (nextPropVal > propVal) {
                isChange = true;
            }
			lblPropValue.text = propVal.ToString();
			if(isChange)
			{
				// Shows the gain rather than the next value: going from 120 to 135 shows + 15.
				lblNextPropValue.text = "+ " + ((int)(nextPropVal - propVal)).ToString() + "";
			}
		}
		
		sprUp.gameObject.SetActive(false);
		if(isChange)
		{
			lblNextPropValue.color = sprUp.color;
		}
	}
	
	/// <summary>
	/// Updates only the numbers. Here the next column shows the raw next value rather than a
	/// difference.
	/// </summary>
	public void SetData(int propVal, int nextPropVal)
	{
		lblPropValue.text = propVal.ToString();
		
		if (nextPropVal == -1)
		{
			lblNextPropValue.text = "--";
		}
		else
		{
			lblNextPropValue.text = nextPropVal.ToString();
		}
	}
	
	public void ShowUpNextPropValue()
	{
		lblNextPropValue.color = sprUp.color;
	}
	
	private void OnPress(bool isPressed)
	{
		if (pressHandler != null)
		{
			pressHandler(transform, propName, isPressed);
		}
	}
}
