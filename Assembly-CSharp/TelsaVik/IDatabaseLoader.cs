/*
 * Holds the inspector-set list of database names that IARManager adds as trackable groups during
 * setup. ActivateDatabase appends new names and keeps their order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TelsaVik{
    public class IDatabaseLoader:MonoBehaviour{
        [SerializeField]
        private List<string> databaseToActivate;
        
        public List<string> DatabaseToActivate{
            get{
                return databaseToActivate;
            }
        }

        public void ActivateDatabase(List<string> databaseNames){
            bool visited;
            foreach(string name in databaseNames){
                visited = false;
                // Each name is checked against the list as it grows, so a name repeated in the
                // input is added only once.
                foreach(string orginalDbName in databaseToActivate){
                    if(name==orginalDbName){
                        // duplicated
                        visited = true;
                        break;
                    }
                }
                if(!visited){
                    databaseToActivate.Add(name);
                }
            }
        }
    }
}
