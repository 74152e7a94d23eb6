// Plays Unity's part for the stain level (man33): builds its objects as the scene would, drags the
// faucet across the stain frame by frame, lets go, and prints what came of it.
using System;
using UnityEngine;

GameObject cam = new GameObject("Main Camera");
cam.transform.position = new Vector3(0, 0, -10);
cam.AddComponent<Camera>();
cam.AddComponent<FullScreen>();
new GameObject("HintController").AddComponent<HintController>().hint = new GameObject("hint");

GameObject stain = new GameObject("vet_nhan");
vet_nhan vet = stain.AddComponent<vet_nhan>();
for (int i = 0; i < 4; i++) {
	GameObject spot = new GameObject("spot");
	spot.transform.position = new Vector3(i * 0.5f - 0.75f, 0, 0);
	spot.transform.SetParent(stain.transform);
}
vet.par = new GameObject("par");
vet.ani = stain.AddComponent<Animator>();
vet.ani.enabled = false;

GameObject faucet = new GameObject("voisen");
faucet.transform.position = new Vector3(4, 3, 0);
faucet.AddComponent<BoxCollider2D>();
voisen voisen = faucet.AddComponent<voisen>();
voisen.vetban = vet;
voisen.voi = new GameObject("voi");
voisen.nuoc = new GameObject("nuoc");
voisen.voi.SetActive(false);
voisen.nuoc.SetActive(false);

Host.Frame();
Host.PointAt(faucet.transform.position);
Host.Press();
for (float x = -2; x <= 2; x += 0.1f) {
	Host.PointAt(new Vector3(x, 0, 0));
	Host.Frame();
}
Host.Release();
Host.Frames(2);

int left = 0;
foreach (Transform spot in stain.transform) if (spot.gameObject.activeSelf) left++;
Console.WriteLine($"spots left: {left}");
Console.WriteLine($"GameM.ao: {GameM.ao}");
Console.WriteLine($"level asked for: {Application.loadedLevelName}");
Console.WriteLine($"faucet at: {faucet.transform.position}");
