/*
 * Builds a plain-text share chooser from every activity that handles ACTION_SEND for text/plain.
 * Activities whose package name contains this app's package name, case-insensitively, are left
 * out. Each remaining activity gets an explicit intent with the shared subject and text. When
 * nothing remains, the method returns null.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using TordaRix.Droid;

namespace SweetApp.Droid
{
	public static class SweetUtils
	{
		public static Intent GetShareIntentExcludingCurrentApp(this Context ctx)
		{
			string type = "text/plain";
			string action = Intent.ActionSend;
			var otherAppIntents = new List<Intent>();

			var sharingIntent = new Intent();
			sharingIntent.SetAction(action);
			sharingIntent.SetType(type);
			var pm = ctx.PackageManager;

			var resInfos = pm.QueryIntentActivities(sharingIntent, 0);
			if (resInfos.IsNotEmpty())
			{
				foreach (var info in resInfos)
				{
					var pkgName = info.ActivityInfo.PackageName;
					// The match uses Contains, not equality, so any package whose name includes
					// this app's package is also excluded.
					if (!pkgName.ToLower().Contains(ctx.PackageName.ToLower()))
					{
						var intent = new Intent();
						intent.SetComponent(new ComponentName(pkgName, info.ActivityInfo.Name));
						intent.SetAction(action);
						intent.SetType(type);
						intent.SetPackage(pkgName);
						intent.PutExtra(Intent.ExtraSubject, _.s(Resource.String.share_sweet_title));
						intent.PutExtra(Intent.ExtraText, _.s(Resource.String.sweet_share_template));
						otherAppIntents.Add(intent);
					}
				}
				if (otherAppIntents.IsNotEmpty())
				{
					// The first intent becomes the chooser's target and the rest go in
					// ExtraInitialIntents, so each app appears once. For example, three apps give
					// one target plus two initial intents.
					var chooser = Intent.CreateChooser(otherAppIntents[0], _.s(Resource.String.menu_share));
					otherAppIntents.RemoveAt(0);
					chooser.PutExtra(Intent.ExtraInitialIntents, otherAppIntents.ToArray());
					return chooser;
				}
			}
			// Reached when no activity handles the share or all were excluded; callers must handle
			// the null result.
			Console.WriteLine("No Apps can perform your task");
			return null;
		}
	}
}
