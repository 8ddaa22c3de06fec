/*
 * Animates a UILabel's number toward a target set by updateNum(int). Each Update parses the
 * label's current text, moves it by a step scaled to the target, and stops once the text equals
 * the target. The label text is the only record of the current value, so it must hold an integer.
 */
using UnityEngine;

public class DNumber : MonoBehaviour
{
	private int aimNum = 0;
	private bool runNum = false;
	private float numPF = 1;
	private int baseNum = 100;
	
	void Update()
	{
		this.updateNum();
	}
	
	public void updateNum( int aim )
	{
		this.aimNum = aim;
		this.setNumPF();
		this.runNum = true;
	}
	
	private void updateNum()
	{
		if( this.runNum )
		{		
			if( this.aimNum > this.getCurrNum() )
			{
                float curr = this.getCurrNum() + this.getPerFrame();
                // The step is rounded into the text and stops at the target. With a step of 0.6,
                // 5 becomes 5.6, which shows "6".
                this.getCurrUILabel().text = Mathf.Min(Mathf.RoundToInt(curr), this.aimNum).ToString();
			}
			else if( this.aimNum < this.getCurrNum() )
			{
                float curr = this.getCurrNum() - this.getPerFrame();
                this.getCurrUILabel().text = Mathf.Max(Mathf.RoundToInt(curr), this.aimNum).ToString();
			}
			else
			{
				getCurrUILabel().text = getCurrNum().ToString();
				runNum=false;
			}
		}
	}
	
	private int getCurrNum()
	{ 
		UILabel label = this.getCurrUILabel();
		if( label != null )
		{
			return int.Parse( label.text );
		}
		
		return 0;
	}
	
	private UILabel getCurrUILabel()
	{
		return this.gameObject.GetComponent<UILabel>();
	}
	
	private void setNumPF()
	{
		if( aimNum < baseNum )
		{
			numPF = 1;
		}
		else
		{
			// This is integer division: a target of 1050 gives 10, so the step is 6 per frame.
			numPF = aimNum/baseNum;
		}
	}
	
	private float getPerFrame()
	{
		return numPF * 0.6f;
	}
}
