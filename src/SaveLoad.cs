/*
 * Writes User.user with BinaryFormatter to savedUser.gd in the persistent data folder, replacing
 * any earlier file, and reads it back in Load.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public static class SaveLoad {

	public static void Save() {
		BinaryFormatter bf = new BinaryFormatter();
		using FileStream file = File.Create(Application.persistentDataPath + "/savedUser.gd");
		bf.Serialize(file, User.user);
		file.Close();
	}

	public static void Load() {
		if(File.Exists(Application.persistentDataPath + "/savedUser.gd")) {
			BinaryFormatter bf = new BinaryFormatter();
			// Only the User type may be bound; any other type name throws, and the load fails.
			bf.Binder = new UserBinder();
			using FileStream file = File.Open(Application.persistentDataPath + "/savedUser.gd", FileMode.Open);
			User.user = (User)bf.Deserialize(file);
			file.Close();
		} else {
			// With no save file, buttonR stays hidden until GameOver shows it, and User.user is
			// left as it was.
			UI.ui.buttonR.gameObject.SetActive(false);
		}
	}

	sealed class UserBinder : SerializationBinder {
		public override Type BindToType(string assemblyName, string typeName) {
			if(typeName == typeof(User).FullName) {
				return typeof(User);
			}
			throw new SerializationException("Unexpected type in save data: " + typeName);
		}
	}
}
