/*
 * Shows up to three die faces and an optional signed base label, tweening them into centred
 * positions. resetDice hides everything and returns it to the origin, then setDiceResults sets the
 * label and picks a layout by result count. Counts other than 1 to 3 show only the label. test1
 * through test4 re-invoke each other every 3 s, showing one, two and three dice, then three with
 * base -1, before looping back.
 */
using System.Collections;
using UnityEngine;

public class BBZombatDiceView : MonoBehaviour
{
	public UISprite[] dice;
	public BBUILabelContent baseLabel;
	public int diceBase;
	/// <summary>
	/// Captured in Start with x zeroed; its y and z give the label's resting height in every
	/// layout.
	/// </summary>
	private Vector3 labelPosition;
	public float diceSpacing = 55f;
	public float threeSpacing = 35f;
	public float labelSpacing = 45f;
	public float twoSpacing = 45f;
	public float noLabelOffset = -10f;
	public float diceScaleFactor = 0.8f;
	public string diceSuffix = "dice~ipad";
	private ArrayList testResults = new ArrayList();

	private void Start()
	{
		this.labelPosition = this.baseLabel.gameObject.transform.localPosition;
		this.labelPosition.x = 0f;
		this.resetDice();
	}

	public void test1()
	{
		this.resetDice();
		this.testResults.Clear();
		this.testResults.Add(3);
		this.setDiceResults(this.testResults, 0);
		base.Invoke("test2", 3f);
	}

	public void test2()
	{
		this.resetDice();
		this.testResults.Add(4);
		this.setDiceResults(this.testResults, 0);
		base.Invoke("test3", 3f);
	}

	public void test3()
	{
		this.resetDice();
		this.testResults.Add(2);
		this.setDiceResults(this.testResults, 0);
		base.Invoke("test4", 3f);
	}

	public void test4()
	{
		this.resetDice();
		this.setDiceResults(this.testResults, -1);
		base.Invoke("test1", 3f);
	}

	public void resetDice()
	{
		UISprite[] array = this.dice;
		for (int i = 0; i < array.Length; i++)
		{
			UISprite uISprite = array[i];
			uISprite.gameObject.transform.localPosition = Vector3.zero;
			uISprite.gameObject.SetActiveRecursively(false);
		}
		this.baseLabel.setLabelContent(string.Empty);
		this.baseLabel.gameObject.transform.localPosition = this.labelPosition;
		this.baseLabel.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// A negative base shows with its own minus, a positive one gets "+", and zero hides the label.
	/// </summary>
	public void setDiceResults(ArrayList rolledResults, int baseValue)
	{
		this.diceBase = baseValue;
		if (baseValue < 0)
		{
			this.baseLabel.gameObject.SetActiveRecursively(true);
			this.baseLabel.setLabelContent(string.Empty + baseValue);
		}
		if (baseValue > 0)
		{
			this.baseLabel.gameObject.SetActiveRecursively(true);
			this.baseLabel.setLabelContent("+" + baseValue);
		}
		if (baseValue == 0)
		{
			this.baseLabel.gameObject.SetActiveRecursively(false);
			this.baseLabel.setLabelContent(string.Empty);
		}
		if (rolledResults.Count == 1)
		{
			this.singleDie((int)rolledResults[0]);
		}
		if (rolledResults.Count == 2)
		{
			this.twoDice((int)rolledResults[0], (int)rolledResults[1]);
		}
		if (rolledResults.Count == 3)
		{
			this.threeDice((int)rolledResults[0], (int)rolledResults[1], (int)rolledResults[2]);
		}
	}

	/// <summary>
	/// With a label, die and label sit at -labelSpacing/2 and +labelSpacing/2 (−22.5 and 22.5 by
	/// default). Without one, the die is placed at once, not tweened, at -noLabelOffset (10 by
	/// default).
	/// </summary>
	private void singleDie(int dieValue0)
	{
		this.setDieValue(dieValue0, 0);
		if (this.diceBase != 0)
		{
			this.baseLabel.gameObject.transform.localPositionTo(0.2f, new Vector3(this.labelSpacing / 2f, this.labelPosition.y, this.labelPosition.z), false);
			this.dice[0].gameObject.transform.localPositionTo(0.2f, new Vector3(this.labelSpacing / -2f, 0f, 0f), false);
			return;
		}
		this.dice[0].gameObject.transform.localPosition = new Vector3(-this.noLabelOffset, 0f, 0f);
	}

	/// <summary>
	/// Width is 2 × diceSpacing = 110. With a label it becomes 165, so die 0 goes to -82.5, the
	/// label to 82.5, and die 1 is not moved here. Without a label the dice go to -45 and 65.
	/// </summary>
	private void twoDice(int dieValue0, int dieValue1)
	{
		this.setDieValue(dieValue0, 0);
		this.setDieValue(dieValue1, 1);
		float num = this.diceSpacing * 2f;
		if (this.diceBase != 0)
		{
			num += this.diceSpacing;
			this.baseLabel.gameObject.transform.localPositionTo(0.2f, new Vector3(num / 2f, this.labelPosition.y, this.labelPosition.z), false);
			this.dice[0].gameObject.transform.localPositionTo(0.2f, new Vector3(num / -2f, 0f, 0f), false);
			return;
		}
		this.dice[0].gameObject.transform.localPositionTo(0.2f, new Vector3(num / -2f - this.noLabelOffset, 0f, 0f), false);
		this.dice[1].gameObject.transform.localPositionTo(0.2f, new Vector3(num / 2f - this.noLabelOffset, 0f, 0f), false);
	}

	/// <summary>
	/// Width is 3 × threeSpacing = 105. With a label it becomes 140, so the dice go to -70, about
	/// -23.3 and 23.3, and the label to 70. Without a label they go to -42.5, 10 and 62.5.
	/// </summary>
	private void threeDice(int dieValue0, int dieValue1, int dieValue2)
	{
		this.setDieValue(dieValue0, 0);
		this.setDieValue(dieValue1, 1);
		this.setDieValue(dieValue2, 2);
		float num = this.threeSpacing * 3f;
		if (this.diceBase != 0)
		{
			num += this.threeSpacing;
			this.baseLabel.gameObject.transform.localPositionTo(0.2f, new Vector3(num / 2f, this.labelPosition.y, this.labelPosition.z), false);
			this.dice[0].gameObject.transform.localPositionTo(0.2f, new Vector3(num / -2f, 0f, 0f), false);
			this.dice[1].gameObject.transform.localPositionTo(0.2f, new Vector3(num / -2f + num / 3f, 0f, 0f), false);
			this.dice[2].gameObject.transform.localPositionTo(0.2f, new Vector3(num / -2f + num / 3f + num / 3f, 0f, 0f), false);
			return;
		}
		this.dice[0].gameObject.transform.localPositionTo(0.2f, new Vector3(num / -2f - this.noLabelOffset, 0f, 0f), false);
		this.dice[1].gameObject.transform.localPositionTo(0.2f, new Vector3(-this.noLabelOffset, 0f, 0f), false);
		this.dice[2].gameObject.transform.localPositionTo(0.2f, new Vector3(num / 2f - this.noLabelOffset, 0f, 0f), false);
	}

	/// <summary>
	/// The sprite name is the value followed by diceSuffix, "3dice~ipad" for a 3 by default. The
	/// scale factor is applied after MakePixelPerfect.
	/// </summary>
	private void setDieValue(int dieValue, int index)
	{
		this.dice[index].gameObject.SetActiveRecursively(true);
		this.dice[index].spriteName = string.Concat(new object[]
		{
			string.Empty,
			dieValue,
			this.diceSuffix
		});
		this.dice[index].MakePixelPerfect();
		this.dice[index].gameObject.transform.localScale = this.dice[index].gameObject.transform.localScale * this.diceScaleFactor;
	}
}
