// Stand-in for the in-app store plug-in (Sdkbox IAP): there is no store or billing here. The store
// answers unpaid: a purchase is reported through onFailure and nothing is granted. Only a test sets
// paid; then a purchase is reported through onSuccess and remembered, and restore reports the
// remembered products. The scene gives it the catalogue and wires the callbacks, as the plug-in's
// inspector does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sdkbox
{
	public class Product
	{
		public string name;

		public string price;
	}

	public class IAP : MonoBehaviour
	{
		public List<Product> products = new List<Product>();

		// Set by tests alone: the example's store stays unpaid.
		public bool paid;

		readonly List<Product> bought = new List<Product>();

		public Action<bool> onInitialized;
		public Action<Product> onSuccess;
		public Action<Product, string> onFailure;
		public Action<Product> onRestored;
		public Action<Product[]> onProductRequestSuccess;
		public Action<string> onProductRequestFailure;
		public Action<string> onRestoreComplete;

		void Start()
		{
			onInitialized?.Invoke(true);
		}

		public void getProducts()
		{
			Debug.Log("IAP: getProducts");
			onProductRequestSuccess?.Invoke(products.ToArray());
		}

		public void refresh()
		{
			Debug.Log("IAP: refresh");
			onProductRequestSuccess?.Invoke(products.ToArray());
		}

		public void purchase(string name)
		{
			Debug.Log("IAP: purchase " + name);
			Product product = products.Find(p => p.name == name) ?? new Product { name = name };
			if (!paid)
			{
				onFailure?.Invoke(product, "payment not made: this store stand-in answers unpaid");
				return;
			}
			bought.Add(product);
			onSuccess?.Invoke(product);
		}

		public void restore()
		{
			Debug.Log("IAP: restore");
			foreach (Product product in bought)
			{
				onRestored?.Invoke(product);
			}
			onRestoreComplete?.Invoke("restored " + bought.Count);
		}
	}
}
