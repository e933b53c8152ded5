/*
 * Wraps a string-keyed Dictionary as a simple store. Set overwrites an entry by removing any
 * existing one before adding. Get falls back to a default the caller supplies. Both log failures
 * through LogManager's default logger instead of throwing. Keys, Values and Count read straight
 * from the one protected dictionary that subclasses share, so they reflect later changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Landevik.Common.Log;


namespace Landevik.Common.Data
{
    [ClassInterface(ClassInterfaceType.None)]
    public class DictionaryManager<D>
    {

        /// <summary>
        /// Created empty by the constructor and never replaced here, so members use it without a
        /// null check.
        /// </summary>
        protected Dictionary<string, D> LoadedDatas = null;

        public int Count
        {
            get { return LoadedDatas.Count; }
        }

        public DictionaryManager()
        {

            LoadedDatas = new Dictionary<string, D>();
        }

        public Dictionary<string, D>.KeyCollection Keys
        {
            get { return LoadedDatas.Keys; }
        }

        public Dictionary<string, D>.ValueCollection Values
        {
            get { return LoadedDatas.Values; }
        }

     
        public bool Exists(string idx)
        {
            return LoadedDatas.ContainsKey(idx);
        }

       

        /// <summary>
        /// A null key makes Exists throw inside the try, so the error is logged and nothing is
        /// stored.
        /// </summary>
        public virtual void Set(string idx, D val)
        {


            try
            {
                if (Exists(idx))
                    LoadedDatas.Remove(idx);

                LoadedDatas.Add(idx, val);
            }
            catch (Exception ux)
            {
                LogManager.GetInstance(
                                      LogManager.DEFAULT_KEY
                          ).SetError("DataManager::Set",
                              "Can't set data '" + idx + "' : " + ux.ToString()
                          );

            }


        }



        /// <summary>
        /// For a missing key this yields default(D), for example null for reference types or 0 for
        /// int, which looks the same as a stored default.
        /// </summary>
        public virtual D Get(string idx)
        {
            return Get(idx, default(D));
        }

        public virtual D Get(string idx, D def)
        {

            try
            {

                if (LoadedDatas.ContainsKey(idx))
                    return LoadedDatas[idx];

            }
            catch (Exception ux)
            {
                LogManager.GetInstance(
                                      LogManager.DEFAULT_KEY
                          ).SetError("DataManager::Get",
                              "Can't retreive data '" + idx + "' : " + ux.ToString()
                          );
            }


            return def;
        }

        /// <summary>
        /// Unlike Set and Get, this has no try block, so a null key throws to the caller; an absent
        /// key is ignored.
        /// </summary>
        public void Remove(string key)
        {
            if (LoadedDatas.ContainsKey(key))
                LoadedDatas.Remove(key);
        }

        /// <summary>
        /// Positions follow the order that Keys enumerates at the time of the call. The keys are
        /// copied to an array first because removing entries while enumerating Keys would
        /// invalidate the enumerator. Example: with keys a, b, c, d, index 1 and count 2 remove b
        /// and c. If index + count exceeds Count, the loop throws IndexOutOfRangeException after
        /// the earlier keys are already gone.
        /// </summary>
        public virtual void RemoveRange(int index, int count)
        {

            String[] keys = new String[LoadedDatas.Keys.Count];
            LoadedDatas.Keys.CopyTo(keys, 0);

            for (int i = index; i < index + count; i++)
                LoadedDatas.Remove(keys[i]);
        }


        public void Clear()
        {
            LoadedDatas.Clear();
        }

       

    }
}
