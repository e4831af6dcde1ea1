/*
 * Groups the characters of a number's default string with commas, three at the right and then two
 * at a time, so 1234567 becomes 12,34,567.
 */
using UnityEngine;

public class CurrencyFormatter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public static string  NumberFormatter(double number)
	{

		string firstValue = number.ToString();
		
		if(firstValue.Length > 15)
		{
		
			return firstValue;
		}
		
		string newFirstString = string.Empty;
		
		int count = 0;
		
		for(int i = 0 ;i<firstValue.Length;i++)
		{
			if(i<3)
			{
				
				newFirstString += firstValue[firstValue.Length-i-1];
				
				
				if(i==2)
				{
					
					
					newFirstString += ",";
					
				}
				
				
				
			}else
			{
				
				newFirstString += firstValue[firstValue.Length-i-1];
				
				count ++;
				
				if(count%2==0)
				{
					
				newFirstString += ",";
					
				}
				
				
			}
		}
		
		string finalString = string.Empty;
		
		for(int j = 0;j< newFirstString.Length;j++)
		{
			finalString += newFirstString[newFirstString.Length-j-1];
		}
		
		// A comma is added after the leftmost character when the length is 3, 5, 7 and so on, so
		// it leads after reversal and is trimmed here.
		if(finalString[0] == ',')
		{
			
			finalString = finalString.TrimStart(',');
			
		}
		
		return finalString;
		
		
	}
}
