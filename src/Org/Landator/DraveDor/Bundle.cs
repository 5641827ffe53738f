using System.Collections.Generic;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// A named bag of values handed from one scene to the next.
	/// </summary>
	public class Bundle
	{
		static Dictionary<string, Bundle> bundles = new Dictionary<string, Bundle>();

		Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// Makes the bundle of that name, replacing an earlier one.
		/// </summary>
		public static Bundle create(string name)
		{
			Bundle bundle = new Bundle();
			bundles[name] = bundle;
			return bundle;
		}

		public static Bundle getBundle(string name)
		{
			Bundle bundle;
			bundles.TryGetValue(name, out bundle);
			return bundle;
		}

		public void put<T>(string key, T value)
		{
			values[key] = value;
		}

		/// <summary>
		/// T's default when the key is absent.
		/// </summary>
		public T get<T>(string key)
		{
			object value;
			if (values.TryGetValue(key, out value))
			{
				return (T)value;
			}
			return default(T);
		}
	}
}
