/*
 * When Onbt is called, it replaces the label gh's text with a fixed message and asks the hosting
 * web page, through Application.ExternalEval, to open a new window.
 */
using UnityEngine;
using UnityEngine.UI;

public class facku: MonoBehaviour {
	public Text gh;
	public void Start() {
	}
	public void Update() {
	}
	public void Onbt() {
		gh.text = "Скачай с Яндекс.Диска приложение для Windows, которое позволяет играть абсолютно во все unity-игры на сайте arcadehub.example. Приложение бесплатное и без рекламы. Выбирай понравившуюся игру, нажимай на кнопку «Играть» и... вуаля! Ты, по-прежнему, можешь играть в любимые игры — Полигон для испытаний, Ограбление по списку, 3D-пакман и многие другие — всего более 50 игр с нашего сайта. ";
		Application.ExternalEval("window.open(\"https://downloads.arcadehub.example/app\")");
	}
}
