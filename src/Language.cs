/*
 * Fills the help text once at start-up, choosing it by the device's system language. Each branch
 * builds the same layout: three instruction lines, each followed by a blank line, then "OK".
 * Languages without their own case get the English text in the default branch.
 */
using UnityEngine;
using System.Text;
 
public class Language : MonoBehaviour
{
	public static Language language;

	private void Awake()
	{
		language = this;
	}

	public void Init()
	{
		// Application.systemLanguage is read each time Init runs, so calling it again after a
		// language change would refresh the text.
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Japanese:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. 敵を避けるためにジャンプ！")
				.AppendLine(string.Empty)
				.AppendLine("2. できるだけ長く走れ！")
				.AppendLine(string.Empty)
				.AppendLine("3. リーダーボードのトップを目指せ！")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		// Plain Chinese and both Simplified and Traditional Chinese share one text.
		case SystemLanguage.Chinese:
		case SystemLanguage.ChineseSimplified:
		case SystemLanguage.ChineseTraditional:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. 跳转到避免敌人！")
				.AppendLine(string.Empty)
				.AppendLine("2. 只要运行越好！")
				.AppendLine(string.Empty)
				.AppendLine("3. 目的在领先榜上的顶部！")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		case SystemLanguage.Korean:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. 원수를 피하기 위해 점프!")
				.AppendLine(string.Empty)
				.AppendLine("2. 가능한 한 오래 실행!")
				.AppendLine(string.Empty)
				.AppendLine("3. 리더에 최고를 목표로!")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		case SystemLanguage.Russian:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. Перейти, чтобы избежать врагов!")
				.AppendLine(string.Empty)
				.AppendLine("2. Запустите как можно дольше!")
				.AppendLine(string.Empty)
				.AppendLine("3. Направьте верхнюю на лидеров!")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		case SystemLanguage.French:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. Aller à éviter les ennemis!")
				.AppendLine(string.Empty)
				.AppendLine("2. Exécutez aussi longtemps que possible!")
				.AppendLine(string.Empty)
				.AppendLine("3. Viser le haut dans le classement!")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		case SystemLanguage.Spanish:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. Saltar a evitar a los enemigos!")
				.AppendLine(string.Empty)
				.AppendLine("2. Ejecute el mayor tiempo posible!")
				.AppendLine(string.Empty)
				.AppendLine("3. Apunte la parte superior de la clasificación!")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		case SystemLanguage.German:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. Wechseln zu Feinde zu vermeiden!")
				.AppendLine(string.Empty)
				.AppendLine("2. Führen Sie so lange wie möglich!")
				.AppendLine(string.Empty)
				.AppendLine("3. Richten Sie die oben auf dem Leaderboard!")	
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		// The Arabic lines have no "1." to "3." numbering, unlike the other branches.
		case SystemLanguage.Arabic:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("القفز إلى تجنب الأعداء!")
				.AppendLine(string.Empty)
				.AppendLine("تشغيل أطول فترة ممكنة!")
				.AppendLine(string.Empty)
				.AppendLine("تهدف القمة على اليافطة!")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;

		// English is used for every system language that has no case of its own.
		default:
			UI.ui.helpText.text = new StringBuilder()
				.AppendLine("1. Jump to avoid enemies!")
				.AppendLine(string.Empty)
				.AppendLine("2. Run as long as possible!")
				.AppendLine(string.Empty)
				.AppendLine("3. Aim the top on the leaderboard!")
				.AppendLine(string.Empty)
				.AppendLine("OK")
				.ToString();
			break;
		}
	}
}
