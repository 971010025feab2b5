namespace PowerEngine
{
	public class Utilities
	{
		/// <summary>
		/// True when every entry of the array equals value.
		/// </summary>
		public static bool areAllBooleans(bool value, bool[] array)
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] != value)
				{
					return false;
				}
			}
			return true;
		}
	}
}
