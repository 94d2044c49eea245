/*
 * Adds two doubles through a static method that holds no state.
 */
namespace PhotoLineScriptD
{
	public class Calculator
	{
		public static double add(double num1, double num2)
		{
			return num1 + num2;
		}
	}
}
