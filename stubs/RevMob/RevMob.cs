// Stand-in for the RevMob ad service (no network): each ad that is shown or released is a printed line.
using System;
using System.Collections.Generic;

public class RevMob
{
	public enum Position { BOTTOM }
	public static RevMob Start(Dictionary<string, string> appIds, string listener) { return new RevMob(); }
	public RevMobBanner CreateBanner() { return new RevMobBanner("banner"); }
	public RevMobBanner CreateBanner(Position position, int x, int y, int width, int height) { return new RevMobBanner("banner " + position + " " + width + "x" + height); }
	public RevMobFullscreen CreateFullscreen() { return new RevMobFullscreen(); }
}

public class RevMobBanner
{
	protected string ad;
	public RevMobBanner(string ad) { this.ad = ad; }
	public void Show() { Console.WriteLine("ad: " + ad); }
}

public class RevMobFullscreen : RevMobBanner
{
	public RevMobFullscreen() : base("fullscreen") { }
	public void Release() { Console.WriteLine("ad: " + ad + " released"); }
}
