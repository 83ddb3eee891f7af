namespace AlnoVio.Shared
{
	/// <summary>
	/// Scrambles a number with an affine map modulo the modulus: (value * multiplier + offset) mod
	/// modulus. An odd multiplier and a power-of-two modulus make the map one-to-one.
	/// </summary>
	public sealed class NumberEncryptor
	{
		private readonly long multiplier;

		private readonly long modulus;

		private readonly long offset;

		public NumberEncryptor(long multiplier, long modulus, long offset)
		{
			this.multiplier = multiplier;
			this.modulus = modulus;
			this.offset = offset;
		}

		public long Encrypt(long value)
		{
			long result = (value % modulus * multiplier + offset) % modulus;
			return result < 0 ? result + modulus : result;
		}
	}
}
