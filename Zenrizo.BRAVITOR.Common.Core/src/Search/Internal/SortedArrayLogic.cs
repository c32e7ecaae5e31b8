using System.Collections.Generic;

namespace Zenrizo.BRAVITOR.Common.Core.Search.Internal
{
	internal static class SortedArrayLogic
	{
		/// <summary>
		///   The lastIndexOfLowerOrEqualValue method.
		/// </summary>
		/// <param name="sortedArray">
		///   The sorted array.
		/// </param>
		/// <param name="value">
		///   The value.
		/// </param>
		/// <returns>
		///   The last index of lower or equal value.
		/// </returns>
		public static int LastIndexOfLowerOrEqualValue(this IList<int> sortedArray, int value)
		{
			var length = sortedArray.Count;

			if (length == 0)
			{
				return -1;
			}

			var i = 0;
			var maxValue = sortedArray[length - 1];
			var minValue = sortedArray[0];

			if (value >= maxValue)
			{
				return length - 1;
			}

			// Estimates the position from the ratio value / maxValue. For example, length 100, max
			// 1000 and value 500 start at index 50, then step back by 10% each time while that
			// element is still too high.
			if (maxValue > 0 && value > minValue)
			{
				// approximated location search.
				i = (int)(((long)length * value) / maxValue);
				while (sortedArray[i] > value)
				{
					i = (int)(0.90 * i); // redo the search if the sorted array has a tail boost.
				}
			}

			// Walks forward from the estimate to the first element above value; the first check
			// stops the walk at the end of the list.
			while (sortedArray[i] <= value && i != length)
			{
				++i;
			}

			return i - 1;
		}

		/// <summary>
		///   The nextLastIndexOfLowerOrEqualValue method.
		/// </summary>
		/// <param name="sortedArray">
		///   The sorted array.
		/// </param>
		/// <param name="value">
		///   The value.
		/// </param>
		/// <param name="startingIndex">
		///   The starting index.
		/// </param>
		/// <returns>
		///   The next last index of lower or equal value.
		/// </returns>
		public static int NextLastIndexOfLowerOrEqualValue(this IList<int> sortedArray, int value, int startingIndex)
		{
			var length = sortedArray.Count;

			if (length == 0)
			{
				return -1;
			}

			var i = startingIndex;

			if (sortedArray[i] > value)
			{
				throw new System.InvalidOperationException(string.Format("StartingIndex is too high. Searching for value: {0}, but the value on index {1} is {2}.", value, startingIndex, sortedArray[i]));
			}

			while (i != length && sortedArray[i] <= value)
			{
				++i;
			}

			return i - 1;
		}
	}
}
