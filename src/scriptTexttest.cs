/*
 * On Start, fills the bubble's Text with a fixed sample of symbols, digits, letters and accented
 * characters spread over several lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptTexttest : MonoBehaviour {

	public Text bubbleText;
	public GameObject bubble;

	void Start () {
		bubbleText.text = "☺☻♥♦♣♠•◘○◙♂♀♪♫☼►◄↕‼▬↨↑↓→←\n∟↔▲▼!#$%&\'()*+,-./0123456789:;<=>?\n@ABCDEFGHIJKLMNOPQRSTUVWXYZ\n`abcdefghijklmnopqrstuvwxyz\nîìÄÅÉæÆôöòûùÿÖÜ¢£¥ƒáíóúñÑªº¿¬½¼¡«\n »░▒▓│┤╣║╗┐└┴┬├─┼╚╔╩╦╣║╗•§©®¶\nThanks for using fonts from FontStudio2015©.";
	}
}
