/// <summary>
/// Shows the count only when it is positive; zero or a negative count hides the whole object.
/// </summary>
public class Widget_Point_Red : Widget_Point_RedVw
{
	public Widget_Point_Red()
	{
	}

	public void SetNum(int i_num)
	{
		this.transform.gameObject.SetActive(value:i_num > 0);
		this.num.text = i_num.ToString();
	}

}
