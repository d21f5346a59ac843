/*
 * Shows an integer as digit images. Each of up to four slot objects holds children named "0" to
 * "9", and a digit is shown by hiding all ten children and then activating the one whose name
 * matches. SetOneNumber uses only slot 1. Set2Number and SetNumber fill slots starting at slot 1.
 * Set3Number puts numbers under 100 into slots 2 and 3. Slots that are not needed are deactivated
 * as whole objects.
 */
using UnityEngine;

public class CP_ImageNumber : MonoBehaviour
{
	public GameObject m_NumberObject_1 = null;
	public GameObject m_NumberObject_2 = null;
	public GameObject m_NumberObject_3 = null;
	public GameObject m_NumberObject_4 = null;

	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

    /// <summary>
    /// Every child "0" to "9" must exist under the slot, because each is looked up and deactivated
    /// without a null check.
    /// </summary>
    void NumberInvisible(GameObject NumberObj)
	{
		for(int i=0; i<=9; ++i)
		{
			NumberObj.transform.FindChild(i.ToString()).gameObject.SetActive(false);
		}
	}

    /// <summary>
    /// A value with no matching child, such as 12 or -1, shows nothing because the lookup fails and
    /// the activation is skipped.
    /// </summary>
    void NumberVisible(GameObject NumberObj, int Number)
	{
        if (NumberObj.transform.FindChild(Number.ToString()) != null)
        {
            NumberObj.transform.FindChild(Number.ToString()).gameObject.SetActive(true);
        }
	}

	/// <summary>
	/// Meant for one digit; 12 clears the slot and leaves it blank.
	/// </summary>
	public void SetOneNumber(int Number)
	{
		NumberInvisible(m_NumberObject_1);

		NumberVisible(m_NumberObject_1, Number);
	}

	/// <summary>
	/// 47 shows 4 in slot 1 and 7 in slot 2. Values above 99 leave both slots blank with their
	/// active state unchanged, and negative values take the first branch and show nothing.
	/// </summary>
	public void Set2Number(int Number)
	{
		NumberInvisible(m_NumberObject_1);
		NumberInvisible(m_NumberObject_2);

		if(Number <= 9)
		{
			m_NumberObject_1.SetActive(true);
			m_NumberObject_2.SetActive(false);

			NumberVisible(m_NumberObject_1, Number);
		}
		else if(Number <= 99)
		{
			m_NumberObject_1.SetActive(true);
			m_NumberObject_2.SetActive(true);

			NumberVisible(m_NumberObject_1, Number/10);
			NumberVisible(m_NumberObject_2, Number%10);
		}
	}

	/// <summary>
	/// Short numbers sit to the right: 7 shows in slot 2 alone, 42 as 4 and 2 in slots 2 and 3, 305
	/// as 3, 0, 5. From 1000 upward slot 1 receives Number/100, such as 12 for 1234, which has no
	/// child and stays blank.
	/// </summary>
	public void Set3Number(int Number)
	{
		NumberInvisible(m_NumberObject_1);
		NumberInvisible(m_NumberObject_2);
		NumberInvisible(m_NumberObject_3);

		if(Number <= 9)
		{
			m_NumberObject_1.SetActive(false);
			m_NumberObject_2.SetActive(true);
			m_NumberObject_3.SetActive(false);

			NumberVisible(m_NumberObject_2, Number);
		}
		else if(Number <= 99)
		{
			m_NumberObject_1.SetActive(false);
			m_NumberObject_2.SetActive(true);
			m_NumberObject_3.SetActive(true);

			NumberVisible(m_NumberObject_2, Number/10);
			NumberVisible(m_NumberObject_3, Number%10);
		}
		else
		{
			m_NumberObject_1.SetActive(true);
			m_NumberObject_2.SetActive(true);
			m_NumberObject_3.SetActive(true);

			NumberVisible(m_NumberObject_1, Number/100);
			NumberVisible(m_NumberObject_2, (Number/10)%10);
			NumberVisible(m_NumberObject_3, Number%10);
		}
	}

    /// <summary>
    /// 1234 shows 1, 2, 3, 4 across the four slots. From 10000 upward slot 1 receives a value of
    /// two or more digits and stays blank.
    /// </summary>
    public void SetNumber(int Number)
    {
        NumberInvisible(m_NumberObject_1);
        NumberInvisible(m_NumberObject_2);
        NumberInvisible(m_NumberObject_3);
        NumberInvisible(m_NumberObject_4);

        // Zero shows as all slots blank, and each slot keeps whatever active state it had.
        if (Number == 0)
        {
            return;
        }

        if (Number <= 9)
        {
            m_NumberObject_1.SetActive(true);
            m_NumberObject_2.SetActive(false);
            m_NumberObject_3.SetActive(false);
            m_NumberObject_4.SetActive(false);

            NumberVisible(m_NumberObject_1, Number);
        }
        else if (Number <= 99)
        {
            m_NumberObject_1.SetActive(true);
            m_NumberObject_2.SetActive(true);
            m_NumberObject_3.SetActive(false);
            m_NumberObject_4.SetActive(false);

            NumberVisible(m_NumberObject_1, Number / 10);
            NumberVisible(m_NumberObject_2, Number % 10);
        }
        else if (Number <= 999)
        {
            m_NumberObject_1.SetActive(true);
            m_NumberObject_2.SetActive(true);
            m_NumberObject_3.SetActive(true);
            m_NumberObject_4.SetActive(false);

            NumberVisible(m_NumberObject_1, Number / 100);
            NumberVisible(m_NumberObject_2, (Number / 10) % 10);
            NumberVisible(m_NumberObject_3, Number % 10);
        }
        else
        {
            m_NumberObject_1.SetActive(true);
            m_NumberObject_2.SetActive(true);
            m_NumberObject_3.SetActive(true);
            m_NumberObject_4.SetActive(true);

            NumberVisible(m_NumberObject_1, Number / 1000);
            NumberVisible(m_NumberObject_2, (Number / 100) % 10);
            NumberVisible(m_NumberObject_3, (Number / 10) % 10);
            NumberVisible(m_NumberObject_4, Number % 10);
        }
    }

}
