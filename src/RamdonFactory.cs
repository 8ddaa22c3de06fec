/*
概率、随机数
 */

using System;
using UnityEngine;

public class RamdonFactory {

	public static RamdonFactory rf;
	
	private System.Random random;

	public RamdonFactory() {
		init();
	}
	
	/// <summary>
	/// Creates one shared instance in rf on the first call, and later calls return that same
	/// instance.
	/// </summary>
	public static RamdonFactory instance() {
		if(rf == null) {
			rf = new RamdonFactory();
		}
		return rf;
	}
	
	public void init() {
		if(random == null) {
			random = new System.Random();
		}
	}
	
	// 获取随机数，start 不超过此闭区间，end小于此闭区间
	public int getRandom(int start, int end) {
		// Behaves as System.Random.Next: equal bounds return start, and a start above end throws.
		return random.Next(start, end);
	}

	public int getRandomGUID(int start, int end) {
		// Seeds a fresh generator from a new Guid's hash on each call instead of using the shared
		// one.
		System.Random look = new System.Random(Guid.NewGuid().GetHashCode());
		return look.Next(start, end);
	}

	public float getRandom_f(float total) {
		// Scales NextDouble's [0, 1) range, so the result lies in [0, total): total 5 gives values
		// from 0 up to just under 5.
		double rs = total * random.NextDouble();
		return (float)rs;
	}

	public float getRandom_f_GUID(float total) {
		System.Random look = new System.Random(Guid.NewGuid().GetHashCode());
		double rs = total * look.NextDouble();
		return (float)rs;
	}
	
	// 概率
	public bool prob(int prob) {
		// rn is 0 to 99, so prob 30 passes on 30 of the 100 outcomes (0 to 29). A prob of 0 or
		// less never passes, and 100 or more always passes.
		int rn = getRandom(0, 100);
		if(rn < prob) {
			return true;
		}
		
		return false;
	}

	public double mathPow(int x, int n) {
		return Math.Pow(x, n);
	}
}
