using System;
using Pm1406DeviceLibrary;
using PM1406.Utils;

namespace PM1406.Components
{
	/// <summary>
	/// Sampleデータの雛形として利用するクラス
	/// </summary>
	public class SampleBindingObject : Sample
	{
		/// <summary>
		/// サンプル名として利用する接頭辞
		/// </summary>
		public const String SA_PREFIX = "SA";

		/// <summary>
		/// アクティビティグループ名として利用する接頭辞
		/// </summary>
		public const String AG_PREFIX = "AG";

		/// <summary>
		/// 親アクティビティグループのIDを取得、設定する。
		/// </summary>
		public String ParentID { get; set; }

		/// <summary>
		/// IDを取得、設定する。
		/// </summary>
		public String ID { get; set; }

		/// <summary>
		/// SampleクラスのデータをSampleBindingObjectに移し替える。
		/// </summary>
		/// <param name="sample">移し替え元のSampleオブジェクト</param>
		/// <returns>移し替え後のSampleBindingObjectオブジェクト</returns>
		public static SampleBindingObject FROM_SAMPLE(Sample sample)
		{
			// Both prefixes keep group and sample IDs apart in one key space, so group 5 becomes
			// "AG5" and sample 5 "SA5" and the tree can tell them apart.
			SampleBindingObject sbo = new SampleBindingObject();
			ObjectCopy.COPY_PROPERTY_VALUES(sample, sbo);
			// Id comes from the copied properties, so this must run after the copy.
			sbo.ID = SA_PREFIX + sbo.Id;
			// Without a group ParentID stays null, and the browse view then leaves the sample out.
			if (sample.ActivityGroup != null) 
			{
				sbo.ParentID = AG_PREFIX + sample.ActivityGroup.Id;
			}

			return sbo;
		}
	}
}
