using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Host
{
    /// <summary>
    /// An example host: it does what the system's main application does with these parts, and no
    /// more. Host.exe &lt;full class name&gt; &lt;method&gt; [arguments...] creates the public class
    /// (or calls the static method), converts each argument to its parameter's type (JSON for a
    /// struct or class), calls the method and prints what it returned. Calls joined by "+" go to
    /// one object in turn; a form shown without waiting runs until it is closed.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Host.exe <full class name> <method> [arguments...]");
                return 2;
            }
            try
            {
                // Calls joined by "+" go to one object in turn, as a host calls a stateful class:
                // Host.exe <class> <method> [args] + <method> [args] + sleep <seconds> + ...
                object target = null;
                int start = 1;
                while (start < args.Length)
                {
                    int end = Array.IndexOf(args, "+", start);
                    if (end < 0) end = args.Length;
                    // "sleep <seconds>" waits between calls, as a host waits for an answer it polls for.
                    object result = args[start] == "sleep"
                        ? Sleep(double.Parse(args[start + 1], CultureInfo.InvariantCulture))
                        : Call(args[0], args[start], args.Skip(start + 1).Take(end - start - 1).ToArray(), ref target);
                    if (result != null)
                        Console.WriteLine(Show(result));
                    start = end + 1;
                }
                // A form the call showed without waiting runs until the user closes it.
                Form open;
                while ((open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible)) != null)
                    Application.Run(open);
                return 0;
            }
            catch (TargetInvocationException ex)
            {
                Console.Error.WriteLine(ex.InnerException);
                return 1;
            }
        }

        public static object Call(string className, string methodName, string[] arguments)
        {
            object target = null;
            return Call(className, methodName, arguments, ref target);
        }

        /// <summary>Calls the method on target, creating the object first when target is null.</summary>
        public static object Call(string className, string methodName, string[] arguments, ref object target)
        {
            Type type = FindType(className);
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.Name == methodName)
                .Where(m => m.GetParameters().Length >= arguments.Length
                         && m.GetParameters().Skip(arguments.Length).All(p => p.IsOptional))
                .OrderBy(m => m.GetParameters().Length)
                .FirstOrDefault();
            if (method == null)
                throw new MissingMethodException(className, methodName + " with " + arguments.Length + " arguments");

            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                values[i] = i < arguments.Length ? Convert(arguments[i], parameters[i].ParameterType) : parameters[i].DefaultValue;

            if (!method.IsStatic && target == null)
                target = Activator.CreateInstance(type);
            return method.Invoke(method.IsStatic ? null : target, values);
        }

        private static object Sleep(double seconds)
        {
            System.Threading.Thread.Sleep(TimeSpan.FromSeconds(seconds));
            return null;
        }

        private static Type FindType(string className)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                Type type;
                try
                {
                    type = Assembly.LoadFrom(file).GetType(className);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                if (type != null && type.IsPublic)
                    return type;
            }
            throw new TypeLoadException("no public class " + className + " beside Host.exe");
        }

        private static object Convert(string text, Type type)
        {
            if (type.IsByRef)
                type = type.GetElementType();
            if (type == typeof(string) || type == typeof(object))
                return text;
            if (type.IsEnum)
                return Enum.Parse(type, text, true);
            if (type.IsPrimitive || type == typeof(decimal) || type == typeof(DateTime))
                return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return JsonConvert.DeserializeObject(text, type);
        }

        private static string Show(object value)
        {
            Type type = value.GetType();
            if (type == typeof(string) || type.IsPrimitive || type.IsEnum || type == typeof(decimal))
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return JsonConvert.SerializeObject(value, Formatting.Indented);
        }
    }
}
