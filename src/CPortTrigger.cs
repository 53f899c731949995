/*
 * Describes the external port trigger: a start condition and a stop condition, each with flags
 * choosing whether simulation, monitoring and response are acted on. CTriggerSetting wraps one
 * instance, which its constructor creates.
 */
using System;
using System.Xml.Serialization;

namespace ViCSiM
{
	[Serializable]
	public class CPortTrigger
	{
		public bool fEnStart { get; set; }		/* トリガ開始動作利用の可否 */
		public byte startCond { get; set; }		/* トリガ条件 */
		public bool fStartSim { get; set; }		/* トリガ開始->送信シミュレーション開始 */
		public bool fStartMon { get; set; }		/* トリガ開始->監視開始 */
		public bool fStartRes { get; set; }		/* トリガ開始->レスポンス開始 */

		public bool fEnStop { get; set; }		/* トリガ停止動作利用の可否 */
		public byte stopCond { get; set; }		/* トリガ条件 */
		public bool fStopSim { get; set; }		/* トリガ停止->送信シミュレーション停止 */
		public bool fStopMon { get; set; }		/* トリガ停止->監視停止 */
		public bool fStopRes { get; set; }		/* トリガ停止->レスポンス停止 */

	}

	[Serializable]
	public class CTriggerSetting
	{				
		public CPortTrigger exTrigger { get; set; }

		public CTriggerSetting()
		{
			exTrigger = new CPortTrigger();
		}
	}
}
