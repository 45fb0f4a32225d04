/*
 * Holds a target Type and an active flag, both settable through the constructor or the properties.
 */
using System;
using cFVP0pTlyth08ZAaVwp;
using YdxO8WIz26LfJQCaQv8;

namespace TypeBinding
{
	internal class TypeBinder : BindingBase
	{
		private Type targetType;

		private bool isActive;

		public TypeBinder()
		{
		}

		public TypeBinder(Type targetType, bool isActive)
		{
			this.targetType = targetType;
			this.isActive = isActive;
		}

		public Type TargetType
		{
			get
			{
				return targetType;
			}
			set
			{
				targetType = value;
			}
		}

		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
			}
		}

		/// <summary>
		/// Returns true for every context without reading context, targetType or isActive.
		/// </summary>
		public bool CanBind(RenderContext context)
		{
			return true;
		}
	}
}
