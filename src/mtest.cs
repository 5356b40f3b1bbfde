/*
 * Static slots that the Take methods fill, letting scripts such as attackdetect reach the UI and
 * camera behaviour.
 */
using UnityEngine;

public static class mtest{

			public static UI ui;
			public static multigame ml;
			public static CameraBehaviors1 cb1;
			public static Lang L;

			public static void TakeUI(UI uii){
						ui = uii;
				}
			public static void TakeMl(multigame mll){
					ml = mll;
			}
			public static void TakeCamBeh(CameraBehaviors1 cb11){
				cb1 = cb11;
			}
		}
