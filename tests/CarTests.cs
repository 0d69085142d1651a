using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CarTests {
	[Fact]
	public void CarDrivesSteersAndIsPushedBackPastThree(){
		Transform car = null;
		Application.scenes = new (string, Action)[]{ ("Road", () => {
			GameObject go = new GameObject("mobilkeren");
			go.AddComponent<CharacterController>();
			go.AddComponent<CarControl>();
			car = go.transform;
		}) };
		Engine.Load("Road");
		Engine.Run(1f);
		Assert.Equal(3.5f, car.position.z, 3);
		Input.axes["Horizontal"] = 1f;
		Engine.Step();
		Assert.Equal(0.12f, car.position.x, 3);
		while(car.position.x < 3f){ Engine.Step(); }
		float past = car.position.x;
		Engine.Step();
		Input.axes.Clear();
		Assert.Equal(past - 0.002f, car.position.x, 4);
	}
}
