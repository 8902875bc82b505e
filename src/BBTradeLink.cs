/// <summary>
/// A popup whose first button is a trade: without what it takes, the link stays blocked (even in free
/// choice) and choosing the trade does nothing.
/// </summary>
public class BBTradeLink : BBPopupLink
{
	public override bool isBlock() {
		return !canPay(0) || base.isBlock();
	}
	
	public override void performPopupButtonAction(int index) {
		if (!canPay(index))
			return;
		base.performPopupButtonAction(index);
	}
}
