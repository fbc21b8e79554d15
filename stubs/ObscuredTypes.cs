// Stand-in for CodeStage.AntiCheat.ObscuredTypes, a library no registry serves: each type holds its value
// as it is and encodes nothing.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredString
	{
		private string value;
		public static implicit operator ObscuredString(string value) => new ObscuredString { value = value };
		public static implicit operator string(ObscuredString obscured) => obscured.value;
		public override string ToString() => value;
	}

	public struct ObscuredInt
	{
		private int value;
		public static implicit operator ObscuredInt(int value) => new ObscuredInt { value = value };
		public static implicit operator int(ObscuredInt obscured) => obscured.value;
		public override string ToString() => value.ToString();
	}

	public struct ObscuredBool
	{
		private bool value;
		public static implicit operator ObscuredBool(bool value) => new ObscuredBool { value = value };
		public static implicit operator bool(ObscuredBool obscured) => obscured.value;
		public override string ToString() => value.ToString();
	}
}
