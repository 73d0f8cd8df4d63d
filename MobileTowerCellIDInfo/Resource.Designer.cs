#pragma warning disable 1591

namespace Mobile_Tower_Cell_ID_Info
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Id
		{
			
			// aapt resource value: 0x7f030009
			public static int btnNext = 2130903049;
			
			// aapt resource value: 0x7f030002
			public static int btnSearch = 2130903042;
			
			// aapt resource value: 0x7f030004
			public static int cbMccMnc = 2130903044;
			
			// aapt resource value: 0x7f030006
			public static int spCircle = 2130903046;
			
			// aapt resource value: 0x7f030008
			public static int spOperator = 2130903048;
			
			// aapt resource value: 0x7f030005
			public static int tvLabel1 = 2130903045;
			
			// aapt resource value: 0x7f030007
			public static int tvLabel2 = 2130903047;
			
			// aapt resource value: 0x7f030001
			public static int txtCid = 2130903041;
			
			// aapt resource value: 0x7f030000
			public static int txtLac = 2130903040;
			
			// aapt resource value: 0x7f030003
			public static int txtResult = 2130903043;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f020000
			public static int data = 2130837504;
			
			// aapt resource value: 0x7f020001
			public static int main = 2130837505;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
	}
}
#pragma warning restore 1591
