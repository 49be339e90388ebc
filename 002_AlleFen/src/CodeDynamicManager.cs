/*
 * Loads the game's script assembly at run time, from bytes in a zip, from a file, or from the
 * assembly holding this class. It then uses reflection on that assembly to attach MonoBehaviour
 * types to GameObjects, fill their public fields from serialized entries and invoke methods by
 * name. One lazily created instance keeps the assembly and a name-to-Type cache that AddScript and
 * CallInitMethod share. LoadGameAssembly must run first, because AddScript, CallInitMethod and
 * CallMethodStatic log and stop while CodeAssembly is null. AddScript adds the component and fills
 * its fields; CallInitMethod only finds a component already on the object and calls its OnStart.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 动态代码加载管理
/// </summary>
public class CodeDynamicManager
{
    /// <summary>
    /// Null until LoadGameAssembly runs. After that it is never null, because every load path ends
    /// in an assembly, and failures fall back to the local one.
    /// </summary>
    private Assembly mCodeAssembly;
    /// <summary>
    /// Maps a script name to its Type. An entry is added only on a cache miss, after the type was
    /// found in CodeAssembly and checked to derive from MonoBehaviour, so a hit skips both lookups.
    /// Because the field is public, entries put in by other code are used as they are.
    /// </summary>
    public Dictionary<string, Type> needAddScriptDic = new Dictionary<string, Type>();
    public CodeDynamicManager()
    {

    }
    public static CodeDynamicManager _instance = null;
    public static CodeDynamicManager Instance
    {
        get
        {
            if (_instance == null)
                _instance = new CodeDynamicManager();
            return _instance;
        }
    }
    public Assembly CodeAssembly
    {
        get { return mCodeAssembly; }
    }

    /// <summary>
    /// The directory and file name are joined by plain concatenation, so any path separator must
    /// already be part of one of them. Calling this again replaces CodeAssembly but leaves
    /// needAddScriptDic holding Types from the earlier assembly.
    /// </summary>
    public void LoadGameAssembly()
    {
        mCodeAssembly = LoadAssembly(RuntimeCommon.PersistentDataDllPath + RuntimeCommon.DllFileName);
    }
    /// <summary>
    /// Returns the local assembly in the cases tested first. Otherwise it tries the zip, then the
    /// file. Any exception on the way is logged and answered with the local assembly, so the caller
    /// gets an assembly rather than an exception.
    /// </summary>
    private Assembly LoadAssembly(string fileName)
    {
        Assembly result = null;
        RuntimeCommon.Log(string.Format("AssemblyPath = {0}", fileName));
        // && binds tighter than ||, so the editor test only counts together with an empty
        // HttpPath. In the Windows editor with HttpPath set and isDynamicDLL true, the download
        // branch runs; with HttpPath empty, the local one does. iOS, or isDynamicDLL false, picks
        // the local branch on any platform.
        if(Application.platform == RuntimePlatform.IPhonePlayer || DebugConfig.isDynamicDLL == false || (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) && string.IsNullOrEmpty(RuntimeCommon.HttpPath))
        {
            //ios平台 和 有 Debug dynamic dllconfig文件的时候，判断为不下载dll
            //采用本地代码包中的dll
            
            RuntimeCommon.Log(string.Format("Assembly Load Local"));
            // GetType().Assembly is the assembly compiled with this class, that is, the scripts
            // built into the app package.
            result = GetType().Assembly;
        }
        else
        {

            try
            {
                //读取zip中的文件
                byte[] buffer = RuntimeCommon.GetNormalBufferFromZip(fileName);
                // When the zip read yields no bytes, the same path is tried as a plain file on
                // disk.
                if (buffer == null)
                {
                    RuntimeCommon.Log(string.Format("LoadAssembly  Buffer is null "));
                    //读取文件中的文件
                    try
                    {
                        result = System.Reflection.Assembly.LoadFile(fileName);
                    }
                    catch (Exception e)
                    {
                        LogError("LoadAssembly load file error. FileName : {0}   {1}", fileName, e.ToString());
                        // Rethrowing sends the failure to the outer catch, which logs it a second
                        // time and falls back to the local assembly.
                        throw e;
                    }
                }
                else
                {
                    RuntimeCommon.Log(string.Format("LoadAssembly  Buffer Length = ({0})", buffer.Length));
                    // Assembly.Load(byte[]) loads the image from memory. An image that can't be
                    // read throws and reaches the outer catch.
                    result = Assembly.Load(buffer);
                }
            }
            catch (Exception e)
            {
                //加载 dll 遇到错误，采用本地dll
                LogError("LoadAssembly load error. FileName : {0}   {1}", fileName, e.ToString());
                RuntimeCommon.Log(string.Format("Assembly Load Local"));
                result = GetType().Assembly;
            }
        }
        return result;
    }
    /// <summary>
    /// Builds an error line for a field that could not be set. With obj null, only the formatted
    /// message is logged. For a Component the GameObject name leads the line; for other objects
    /// only the class name and field appear. field may be null, which leaves the FieldName slot
    /// empty.
    /// </summary>
    public void LogError(object obj, FieldInfo field, string format, params object[] args)
    {
        //obj 对象  field 修改值失败的字段

        if (obj == null)
        {
            RuntimeCommon.LogError(string.Format(format, args));
            return;
        }
        if (obj.GetType().IsSubclassOf(typeof(Component)))
        {
            RuntimeCommon.LogError(string.Format("GameObject : {0}  ClassName : {1}  FieldName : {2}  {3}", (obj as Component).gameObject.name, obj.GetType().Name, field, string.Format(format, args)));
        }
        else
        {
            RuntimeCommon.LogError(string.Format("ClassName : {0}  FieldName : {1}  {2}", obj.GetType().Name, field, string.Format(format, args)));
        }
    }
    public void LogError(string format, params object[] args)
    {
        RuntimeCommon.LogError(string.Format(format, args));
    }
    /// <summary>
    /// 添加脚本到对象里面
    /// </summary>
    /// <param name="gameObject">目标游戏对象</param>
    /// <param name="scriptName">程序集名称（一般采用类名）</param>
    /// <param name="objects">赋值字段列表</param>
    public void AddScript(GameObject gameObject, string scriptName, CodeDynamicObject[] objects, CodeDynamicArray[] arrays)
    {
        if (gameObject == null || CodeAssembly == null)
        {
            RuntimeCommon.LogError("CodeDynamicManager AddScript: gameobject || CodeAssembly is null");
            return;
        }
        if (string.IsNullOrEmpty(scriptName))
        {
            RuntimeCommon.LogError("CodeDynamicManager AddScript: scriptName is null " + gameObject.name);
            return;
        }
        Type type;
        // A cached name skips the assembly lookup and the MonoBehaviour check, so only the first
        // call per name does that reflection work.
        if (needAddScriptDic.ContainsKey(scriptName))
        {
            type = needAddScriptDic[scriptName];
        }
        else
        {
            // Assembly.GetType needs the namespace-qualified name, such as "MyGame.Panel" rather
            // than "Panel", and returns null instead of throwing when nothing matches.
            type = CodeAssembly.GetType(scriptName);
            if ( type==null)
            {
                RuntimeCommon.LogError(string.Format("CodeDynamicManager AddScript: class type is null {0}   gameObject {1}", scriptName,gameObject.ToString()));
                return;
            }
            // Types that are not MonoBehaviour subclasses are logged and not cached, so every
            // later call with that name repeats the lookup and fails again.
            if (type.IsSubclassOf(typeof(MonoBehaviour)) == false)
            {
                RuntimeCommon.LogError(string.Format("CodeDynamicManager AddScript: class type is not subclass of MonoBehaviour  {0}",
                                                                      scriptName));
                return;
            }
            needAddScriptDic.Add(scriptName, type);
        }

        // Each successful call adds a new component; nothing checks for one of the same type
        // already on the object.
        Component component = gameObject.AddComponent(type);

        if (component == null)
        {
            RuntimeCommon.LogError("CodeDynamicManager AddScript: component is null   " + scriptName);
            return;
        }
        // Plain fields are set before array fields, and a null list skips its step.
        if (objects != null)
        {
            AssignObjects(component, objects);
        }
        if (arrays != null)
        {

            assignWidgets(component, arrays);
        }
    }
    /// <summary>
    /// 调用新层的 OnStart方法
    /// </summary>
    public void CallInitMethod(GameObject gameObject, string scriptName)
    {
        if (gameObject == null || CodeAssembly == null)
        {
            RuntimeCommon.LogError("gameobject || CodeAssembly is null");
            return;
        }
        if (string.IsNullOrEmpty(scriptName))
        {
            RuntimeCommon.LogError("scriptName is null " + gameObject.name);
            return;
        }
        Type type;
        // Uses the same cache and checks as AddScript, so whichever method first sees a name fills
        // its entry.
        if (needAddScriptDic.ContainsKey(scriptName))
        {
            type = needAddScriptDic[scriptName];
        }
        else
        {
            type = CodeAssembly.GetType(scriptName);
            if (type == null)
            {
                RuntimeCommon.LogError(string.Format("CodeDynamicManager AddScript: class type is null {0}   gameObject {1}", scriptName, gameObject.ToString()));
                return;
            }
            if (type.IsSubclassOf(typeof(MonoBehaviour)) == false)
            {
                RuntimeCommon.LogError(string.Format("CodeDynamicManager AddScript: class type is not subclass of MonoBehaviour  {0}",
                                                                      scriptName));
                return;
            }
            needAddScriptDic.Add(scriptName, type);
        }

        // GetComponent adds nothing: the component must already be on the object, for example from
        // an earlier AddScript call. With several of that type, the first one found is used.
        Component component = gameObject.GetComponent(type);

        if (component == null)
        {
            RuntimeCommon.LogError("component is null   " + scriptName);
            return;
        }
        // OnStart must be public and is called with no arguments. A missing method is logged by
        // CallMethod rather than thrown.
        CallMethod(component, "OnStart");
    }
    /// <summary>
    /// 根据CodeDynamicObject对象的数组
    /// </summary>
    public void AssignObjects(object component, CodeDynamicObject[] objects)
    {
        // objects must not be null; AddScript checks this before calling. Each entry is handled on
        // its own: empty names are skipped, and a failed lookup or assignment is logged while the
        // loop goes on.
        for (int i = 0; i < objects.Length; ++i)
        {
            CodeDynamicObject codeobj = objects[i];
            if (string.IsNullOrEmpty(codeobj.name)) continue;
            // GetField(string) finds only public fields, inherited ones included, by exact
            // case-sensitive name. Private fields give null.
            FieldInfo f = component.GetType().GetField(codeobj.name);
            if (f != null)
            {
                try
                {
                    SetFieldValue(component, f, codeobj);
                }
                catch (Exception e)
                {
                    LogError(component, f, "SetFieldValue Fail  {0}", e.ToString());
                }
            }
            else
            {
                LogError(component, f, " FieldInfo is null   {0}", codeobj.name);
            }
        }
    }
    /// <summary>
    /// 设置对象的字段值
    /// </summary>
    public void SetFieldValue(object component, FieldInfo field, CodeDynamicObject codeobj)
    {
        try
        {
            if (component == null || field == null || codeobj == null)
            {
                throw new Exception("component == null || field == null || codeobj == null ");
            }
            // Unity's == also treats a destroyed GameObject as null, so such an entry drops
            // through to the value branch.
            if (codeobj.gameObject != null)
            {
                if (field.FieldType == typeof(GameObject))//目标类型  gameobject
                {
                    field.SetValue(component, codeobj.gameObject );
                }
                else if (field.FieldType == typeof(Transform))//目标类型  transform
                {
                    field.SetValue(component,codeobj.gameObject.transform );
                }
                else if (field.FieldType.IsSubclassOf(typeof(MonoBehaviour)))  //目标类型  继承自 MonoBehaviour
                {
                    // GetComponent returns the first component of that type on the object, or
                    // null, which is turned into an exception here.
                    Component p =codeobj.gameObject.GetComponent(field.FieldType);
                    if (p == null)
                        throw new Exception(string.Format("目标类型的组件 不存在  {0}", field.FieldType));
                    field.SetValue(component, codeobj.gameObject.GetComponent(field.FieldType));
                }
                else if (field.FieldType.IsSubclassOf(typeof(Component)))  //目标类型  继承自 Component
                {
                    Component p = codeobj.gameObject.GetComponent(field.FieldType);
                    if (p == null)
                        throw new Exception(string.Format("目标类型的组件 不存在  {0}", field.FieldType));
                    field.SetValue(component, codeobj.gameObject.GetComponent(field.FieldType));
                }
                else
                {
                    throw new Exception(string.Format("无法识别的类型  {0}", field.FieldType));
                }
                return;
            }

            // Worked cases: "3.5" into a float stores 3.5f. "true" or "True" into a bool stores
            // true, but "1" makes bool.Parse throw FormatException. "200" into an sbyte throws
            // OverflowException. The numeric Parse calls follow the current culture's number
            // format.
            if (string.IsNullOrEmpty(codeobj.value)==false)
            {
                if (field.FieldType == typeof(float))     //float
                {
                    field.SetValue(component, float.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(double))
                {
                    field.SetValue(component, double.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(string))
                {
                    field.SetValue(component, codeobj.value);
                }
                else if (field.FieldType == typeof(bool))         //bool
                {
                    field.SetValue(component, bool.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(sbyte))          //int
                {
                    field.SetValue(component, sbyte.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(byte))
                {
                    field.SetValue(component, byte.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(short))
                {
                    field.SetValue(component, short.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(ushort))
                {
                    field.SetValue(component, ushort.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(int))
                {
                    field.SetValue(component, int.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(uint))
                {
                    field.SetValue(component, uint.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(long))
                {
                    field.SetValue(component, long.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(ulong))
                {
                    field.SetValue(component, ulong.Parse(codeobj.value));
                }
                else if (field.FieldType == typeof(Color))     //unity  color
                {
                    field.SetValue(component, RuntimeCommon.GetColor(codeobj.value, Color.white));
                }
                else if (field.FieldType == typeof(Vector2)) //unity  vector2
                {
                    field.SetValue(component, RuntimeCommon.GetVector2(codeobj.value, Vector2.zero));
                }
                else if (field.FieldType == typeof(Vector3))//unity  vector3
                {
                    field.SetValue(component, RuntimeCommon.GetVector3(codeobj.value, Vector3.zero));
                }
                else if (field.FieldType == typeof(Vector4))//unity  vector4
                {
                    field.SetValue(component, RuntimeCommon.GetVector4(codeobj.value, Vector4.zero));
                }
                else  //设置其他值避免出错
                {
                    field.SetValue(component, int.Parse(codeobj.value));
                }
                return;
            }
            // Reached when gameObject is null and value is null or empty. Such an entry is
            // reported as a failure, and the field keeps its old value.
            throw new Exception("codeobj.objectTarget == null && codeobj.objectValue");
        }
        catch (Exception e)
        {
            // Every exception, the argument check above included, goes on to the caller;
            // AssignObjects catches and logs it.
            throw e;
        }
    }
    #region 赋值 数组对象
    /// <summary>
    /// 给数组对象赋值
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="arrays"></param>
    public void assignWidgets(object obj, CodeDynamicArray[] arrays)
    {
        for (int i = 0; i < arrays.Length; i++)
        {
            CodeDynamicArray codeObj = arrays[i];
            try
            {

                if (string.IsNullOrEmpty(codeObj.name)) continue;
                FieldInfo fi = obj.GetType().GetField(codeObj.name);
                if (fi == null)
                {
                    LogError(obj, fi, "获取的字段为空  {0}", codeObj.name);
                    continue;
                }
                // Only real arrays pass; a List<T> field is logged and skipped.
                if (fi.FieldType.IsArray == false)
                {
                    LogError(obj, fi, "字段 {0} 不是数组", codeObj.name);
                    continue;
                }
                else
                {
                    if (codeObj.type == CODEDYNAMICOBJECT_TYPE.GAMEOBJECT) //数组自定义类型是 gamobject
                    {
                        if (codeObj.gameObjects.Length > 0)
                        {
                            if (fi.FieldType.GetElementType() == typeof(GameObject))   //目标字段类型是 gameobject
                            {
                                // The array from codeObj is stored itself, so both hold the same
                                // instance, and later edits through one show in the other.
                                fi.SetValue(obj, codeObj.gameObjects);
                            }
                            else if (fi.FieldType.GetElementType() == typeof(Transform))//目标字段类型是 transform
                            {
                                fi.SetValue(obj, RuntimeCommon.getMonoBehaviourByObject(codeObj.gameObjects, typeof(Transform)));
                            }
                            else if (fi.FieldType.GetElementType().IsSubclassOf(typeof(MonoBehaviour)))//目标字段类型是 继承自 MonoBehaviour
                            {
                                fi.SetValue(obj, RuntimeCommon.getMonoBehaviourByObject(codeObj.gameObjects, fi.FieldType.GetElementType()));
                            }
                            else if (fi.FieldType.GetElementType().IsSubclassOf(typeof(Component)))//目标字段类型是 继承自 Component
                            {
                                fi.SetValue(obj, RuntimeCommon.getMonoBehaviourByObject(codeObj.gameObjects, fi.FieldType.GetElementType()));
                            }
                            else
                            {
                                LogError(obj, fi, "数组不被支持的类型  {0}", fi.FieldType);
                            }
                        }

                    }
                    else//其他类型
                    {
                        if (codeObj.values.Length > 0)
                        {
                            // Field types are matched exactly: values {"1", "2.5"} on a float[]
                            // field give {1f, 2.5f}. ConvertAll builds the whole array before
                            // SetValue, so one unparsable element throws and leaves the field
                            // unchanged.
                            if (fi.FieldType == typeof(float[]))     //float
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, float>(codeObj.values, s => float.Parse(s)));
                            }

                            else if (fi.FieldType == typeof(double[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, double>(codeObj.values, s => double.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(string[]))
                            {
                                fi.SetValue(obj, codeObj.values);
                            }
                            else if (fi.FieldType == typeof(bool[]))         //bool
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, bool>(codeObj.values, s => bool.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(sbyte[]))          //int
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, sbyte>(codeObj.values, s => sbyte.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(byte[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, byte>(codeObj.values, s => byte.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(short[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, short>(codeObj.values, s => short.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(ushort[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, ushort>(codeObj.values, s => ushort.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(int[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, int>(codeObj.values, s => int.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(uint[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, uint>(codeObj.values, s => uint.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(long[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, long>(codeObj.values, s => long.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(ulong[]))
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, ulong>(codeObj.values, s => ulong.Parse(s)));
                            }
                            else if (fi.FieldType == typeof(Color[]))     //unity  color
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, Color>(codeObj.values, s => RuntimeCommon.GetColor(s, Color.white)));
                            }
                            else if (fi.FieldType == typeof(Vector2[])) //unity  vector2
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, Vector2>(codeObj.values, s => RuntimeCommon.GetVector2(s, Vector2.zero)));
                            }
                            else if (fi.FieldType == typeof(Vector3[]))//unity  vector3
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, Vector3>(codeObj.values, s => RuntimeCommon.GetVector3(s, Vector3.zero)));
                            }
                            else if (fi.FieldType == typeof(Vector4[]))//unity  vector4
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, Vector4>(codeObj.values, s => RuntimeCommon.GetVector4(s, Vector4.zero)));
                            }
                            else  //设置其他值避免出错
                            {
                                fi.SetValue(obj, Array.ConvertAll<string, int>(codeObj.values, s => int.Parse(s)));
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                LogError(obj, null, "assignWidgets is error {0}", e.ToString());
            }

        }
    }
    #endregion


    /// <summary>
    /// Finds a public method by name on the object's runtime type and invokes it with args as its
    /// parameters. It returns null when obj or the name is missing, when no method is found, or
    /// when the method returns void, so null alone doesn't tell these cases apart. A wrong argument
    /// count throws TargetParameterCountException, and exceptions raised inside the method arrive
    /// wrapped in TargetInvocationException.
    /// </summary>
    public object CallMethod(object obj, string methodName, params object[] args)
    {
        if (obj == null || string.IsNullOrEmpty(methodName)) return null;
        // GetMethod(string) throws AmbiguousMatchException when the name has several public
        // overloads.
        MethodInfo m = obj.GetType().GetMethod(methodName);
        if (m == null)
        {
            LogError("CallMethod MethodInfo is not find  ClassName : {0}   MethodName : {1}", obj.GetType().Name, methodName);
            return null;
        }
        return m.Invoke(obj, args);
    }
    /// <summary>
    /// Looks the class up by full name in CodeAssembly on every call, without needAddScriptDic. It
    /// invokes with a null target, so the method must be static; an instance method makes Invoke
    /// throw TargetException.
    /// </summary>
    public object CallMethodStatic(string className, string methodName, params object[] args)
    {
        if (CodeAssembly == null)
        {
            LogError("CodeAssembly is null");
            return null;
        }
        Type type = CodeAssembly.GetType(className);
        if (type == null)
        {
            LogError("CallMethodStatic type not find  className : {0}   MethodName : {1}", className, methodName);
            return null;
        }
        MethodInfo m = type.GetMethod(methodName);
        if (m == null)
        {
            LogError("CallMethodStatic MethodInfo not find  className : {0}    MethodName : {1}", className, methodName);
            return null;
        }
        return m.Invoke(null, args);
    }
    /// <summary>
    /// Unlike CallMethod, the whole args array is passed as one argument, so the target needs a
    /// single parameter that accepts an object[]. For example, args {1, "a"} arrives as one
    /// object[] of length 2. The return value is dropped.
    /// </summary>
    public void CallMethodArray(object obj, string methodName, object[] args)
    {
        if (obj == null || string.IsNullOrEmpty(methodName)) return;
        MethodInfo m = obj.GetType().GetMethod(methodName);
        if (m == null)
        {
            LogError("CallMethodArray MethodInfo is not find  ClassName : {0}   MethodName : {1}", obj.GetType().Name, methodName);
            return;
        }
        m.Invoke(obj, new object[] { args });
    }
}
