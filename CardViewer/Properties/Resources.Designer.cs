namespace CardViewer.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CardViewer.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Bitmap back
		{
			get
			{
				object obj = ResourceManager.GetObject("back", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap blendedBar
		{
			get
			{
				object obj = ResourceManager.GetObject("blendedBar", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap forward
		{
			get
			{
				object obj = ResourceManager.GetObject("forward", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap newback
		{
			get
			{
				object obj = ResourceManager.GetObject("newback", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap newbackdown
		{
			get
			{
				object obj = ResourceManager.GetObject("newbackdown", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap newbackinactive
		{
			get
			{
				object obj = ResourceManager.GetObject("newbackinactive", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap newforward
		{
			get
			{
				object obj = ResourceManager.GetObject("newforward", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap newforwarddown
		{
			get
			{
				object obj = ResourceManager.GetObject("newforwarddown", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static global::System.Drawing.Bitmap newforwardinactive
		{
			get
			{
				object obj = ResourceManager.GetObject("newforwardinactive", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}

		internal static byte[] PectoViewer
		{
			get
			{
				object obj = ResourceManager.GetObject("PectoViewer", resourceCulture);
				return ((byte[])(obj));
			}
		}

		internal static global::System.Drawing.Bitmap spine
		{
			get
			{
				object obj = ResourceManager.GetObject("spine", resourceCulture);
				return ((global::System.Drawing.Bitmap)(obj));
			}
		}
	}
}
