/*
 * Holds a 37-character hex identifier made of a 32-character hash part and a 5-character location
 * part. Every value is built through the private constructor, whose Id setter checks the string
 * and upper-cases it, so each stored id is canonical. Sorting uses the numeric location first and
 * then the full id. Equality compares the string forms without regard to case. SetHashPart and
 * SetLocationPart return new values and leave the original unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Zenrizo.BRAVITOR.Common.Core.BookContent
{
	/// <summary>
	/// DAISY3 ID
	/// </summary>
	public struct BravitorId : IEquatable<BravitorId>, IEquatable<string>, IComparable, IComparable<BravitorId>
	{
		/// <summary>
		/// 32 + 5 = 37. This odd total is why GetRandomBravitorId needs its extra-digit branch.
		/// </summary>
		public const int BravitorIdLenght = HashPartLenght + LocationPartLenth;

		private const int HashPartLenght = 32;
		private const int LocationPartLenth = 5;

		private string innerIdUnsafeValue;

		/// <summary>
		/// One instance is shared by all ids. It is seeded from a new GUID's hash code instead of
		/// the default seed.
		/// </summary>
		private static readonly Random Randomizer = new Random(Guid.NewGuid().GetHashCode());

		/// <summary>
		/// The pattern accepts any length, including zero, so every caller checks the length
		/// separately.
		/// </summary>
		private static readonly Regex AllowedIdCharacters = new Regex("^[0-9A-Fa-f]*$");

		/// <summary>
		/// FFFFF in hex is 1048575, the largest number five hex digits can hold.
		/// </summary>
		private static readonly int MaxLocation = int.Parse("FFFFF", NumberStyles.HexNumber);

		private BravitorId(string id)
			: this()
		{
			Id = id;
		}

		public static BravitorId Empty
		{
			get { return new BravitorId(); }
		}

		public string HashPart
		{
			get
			{
				return GetHashPartFromId(Id);
			}
		}

		public int LocationPart
		{
			get
			{
				return GetLocationPartFromId(Id);
			}
		}

		public string LocationPartAsSortableString
		{
			get
			{
				return GetLocationPartFromIdAsString(Id);
			}
		}

		private string Id
		{
			get
			{
				// A default value has a null field, so it reads as the id built by GetEmptyId;
				// BravitorId.Empty therefore equals that parsed string.
				return innerIdUnsafeValue ?? GetEmptyId();
			}

			set
			{
				ValidateId(value);
				// Upper-casing keeps ToString, GetHashCode and the ordinal tie-break in CompareTo
				// consistent, whatever case the input used.
				innerIdUnsafeValue = value.ToUpper();
			}
		}

		public static BravitorId GetRandomBravitorId()
		{
			int bravitorIdLength = BravitorIdLenght;
			// 37 / 2 gives 18 bytes, which format to 36 hex characters.
			byte[] bytes = new byte[bravitorIdLength / 2];

			Randomizer.NextBytes(bytes);

			string hexString = string.Join(String.Empty, bytes.Select(x => x.ToString("X2")));

			// With an odd length, one more random digit from 0 to F makes the 37th character.
			return bravitorIdLength % 2 == 0
				? Parse(hexString)
				: Parse(hexString + Randomizer.Next(16).ToString("X"));
		}

		/// <summary>
		/// Invalid input throws ArgumentNullException or ArgumentException from ValidateId.
		/// </summary>
		public static BravitorId Parse(string id)
		{
			return new BravitorId(id);
		}

		public static BravitorId? ParseNullable(string id)
		{
			// Null or empty input gives null, but any other invalid string still throws through
			// Parse.
			if (string.IsNullOrEmpty(id))
				return null;

			return Parse(id);
		}

		public static bool TryParse(string id, out BravitorId result)
		{
			// This applies the same rules as ValidateId but returns false instead of throwing, so
			// the constructor below cannot fail.
			if (!IsIdValid(id))
			{
				result = BravitorId.Empty;
				return false;
			}

			result = new BravitorId(id);
			return true;
		}

		public static bool operator ==(BravitorId a, BravitorId b)
		{
			return a.Equals(b);
		}

		public static explicit operator BravitorId(string value)
		{
			try
			{
				return BravitorId.Parse(value);
			}
			catch (Exception ex)
			{
				// Any parse failure is rethrown as InvalidCastException, with the original
				// exception kept as the inner one.
				throw new InvalidCastException(string.Format("Error by casting string '{0}' into BravitorId", value), ex);
			}
		}

		public static explicit operator string(BravitorId value)
		{
			try
			{
				return value.ToString();
			}
			catch (Exception ex)
			{
				throw new InvalidCastException("Error by casting BravitorId into string", ex);
			}
		}

		public static bool operator !=(BravitorId a, BravitorId b)
		{
			return !(a == b);
		}

		public int CompareTo(object obj)
		{
			if (!(obj is BravitorId))
			{
				throw new ArgumentException("Object is not a BravitorId", "obj");
			}
			return this.CompareTo((BravitorId)obj);
		}

		public int CompareTo(BravitorId other)
		{
			// Locations compare as numbers, so 2 sorts before 10 even though the string "0000A"
			// would sort after "00002" by hex digit. With equal locations, the ordinal comparison
			// of the whole id orders by hash.
			int hashResult = this.LocationPart.CompareTo(other.LocationPart);
			if (hashResult == 0)
			{
				return String.Compare(this.Id, other.Id, StringComparison.Ordinal);
			}
			else
			{
				return hashResult;
			}
		}

		public bool Equals(BravitorId other)
		{
			return this.Equals(other.ToString());
		}

		public override bool Equals(object obj)
		{
			if (!(obj is BravitorId))
				return false;

			return this.Equals(obj.ToString());
		}

		public bool Equals(string other)
		{
			// An id given as a lowercase string still matches. A null argument gives false.
			return this.Id.Equals(other, StringComparison.OrdinalIgnoreCase);
		}

		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}

		public BravitorId SetHashPart(string hash)
		{
			ValidateHash(hash);

			var bravitorIdHashPart = hash;
			// The current five-digit location string is reused as it is, so no validation or
			// number conversion is needed for it.
			var bravitorIdLocationPart = GetLocationPartFromIdAsString(this.Id);

			var result = new BravitorId(bravitorIdHashPart + bravitorIdLocationPart);
			return result;
		}

		public BravitorId SetLocationPart(int location)
		{
			var bravitorIdLocationPart = GetBravitorIdLocationPartFromInt(location);
			var bravitorIdHashPart = this.HashPart;

			var result = new BravitorId(bravitorIdHashPart + bravitorIdLocationPart);
			return result;
		}

		public override string ToString()
		{
			return Id;
		}

		private static string GetBravitorIdLocationPartFromInt(int location)
		{
			ValidateLocation(location);

			// "X5" pads with leading zeros. For example, 255 becomes "000FF", so the result is
			// always exactly five characters once validated.
			var bravitorIdLocationPart = location.ToString("X" + LocationPartLenth);

			return bravitorIdLocationPart;
		}

		private static string GetEmptyId()
		{
			var bravitorIdHashPart = 0.ToString("X" + HashPartLenght);
			var bravitorIdLocationPart = 0.ToString("X" + LocationPartLenth);

			return bravitorIdHashPart + bravitorIdLocationPart;
		}

		private static string GetHashPartFromId(string id)
		{
			// Id always has 37 characters, so both Substring calls stay in range.
			return id.Substring(0, HashPartLenght);
		}

		private static int GetLocationPartFromId(string id)
		{
			var locationPart = GetLocationPartFromIdAsString(id);

			// The parsed value is at most FFFFF, so it always fits in an int.
			return int.Parse(locationPart, NumberStyles.HexNumber);
		}

		private static string GetLocationPartFromIdAsString(string id)
		{
			return id.Substring(HashPartLenght);
		}

		private static bool IsIdValid(string id)
		{
			if (id == null)
			{
				return false;
			}

			if (id.Length != BravitorIdLenght)
			{
				return false;
			}
			if (!AllowedIdCharacters.IsMatch(id))
			{
				return false;
			}

			return true;
		}

		private static void ValidateHash(string hash)
		{
			if (hash == null)
			{
				throw new ArgumentNullException("hash");
			}

			if (hash.Length != HashPartLenght)
			{
				throw new ArgumentException("hash must be " + HashPartLenght + " characters long, but is " + hash.Length + " long", "hash");
			}

			if (!AllowedIdCharacters.IsMatch(hash))
			{
				throw new ArgumentException("hash must contain only hex characters", "hash");
			}
		}

		private static void ValidateId(string id)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			if (id.Length != BravitorIdLenght)
			{
				throw new ArgumentException("id must be " + BravitorIdLenght + " characters long, but is " + id.Length + " long", "id");
			}
			if (!AllowedIdCharacters.IsMatch(id))
			{
				throw new ArgumentException("id must contain only hex characters", "id");
			}
		}

		private static void ValidateLocation(int location)
		{
			// Accepted locations run from 0 through MaxLocation inclusive. Larger values would
			// need a sixth hex digit and break the fixed length.
			if (location > MaxLocation)
			{
				throw new ArgumentOutOfRangeException("location", location, "Location can be maximal " + MaxLocation);
			}

			if (location < 0)
			{
				throw new ArgumentOutOfRangeException("location", location, "Location must be bigger then 0");
			}
		}
	}
}
