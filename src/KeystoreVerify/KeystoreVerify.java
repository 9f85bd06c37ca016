import java.awt.GraphicsEnvironment;
import java.io.FileInputStream;
import java.io.IOException;
import java.io.InputStream;
import java.security.KeyStore;
import java.security.UnrecoverableKeyException;
import javax.swing.JOptionPane;

/**
 * The check behind Tools > SDK Config > Sign Apk > Verify, built into KeystoreVerify.jar beside
 * the program: java -jar KeystoreVerify.jar keystore storePassword alias keyPassword
 * It opens the keystore with the store password, finds the alias and opens its key with the key
 * password. The program reads nothing back, so the outcome is shown in a message dialog (and
 * printed); the exit status is 0 when all is right, else 1.
 */
public class KeystoreVerify {
    public static void main(String[] args) {
        String failure = args.length < 4 ? "Usage: KeystoreVerify keystore storePassword alias keyPassword"
            : verify(args[0], args[1], args[2], args[3]);
        String message = failure == null ? "The keystore, its password, the alias and the key password are all right." : failure;
        System.out.println(message);
        if (!GraphicsEnvironment.isHeadless()) {
            JOptionPane.showMessageDialog(null, message, "Verify Keystore",
                failure == null ? JOptionPane.INFORMATION_MESSAGE : JOptionPane.ERROR_MESSAGE);
        }
        System.exit(failure == null ? 0 : 1);
    }

    /** What failed, or null when the key opens. */
    static String verify(String file, String storePassword, String alias, String keyPassword) {
        KeyStore store;
        try (InputStream in = new FileInputStream(file)) {
            store = KeyStore.getInstance(KeyStore.getDefaultType());
            store.load(in, storePassword.toCharArray());
        } catch (IOException e) {
            return e.getCause() instanceof UnrecoverableKeyException
                ? "The keystore password is wrong." : "The keystore file can't be read: " + e.getMessage();
        } catch (Exception e) {
            return "The keystore file can't be read: " + e;
        }
        try {
            if (!store.isKeyEntry(alias)) {
                return "The keystore holds no key with the alias \"" + alias + "\".";
            }
            store.getKey(alias, keyPassword.toCharArray());
            return null;
        } catch (UnrecoverableKeyException e) {
            return "The key password is wrong.";
        } catch (Exception e) {
            return "The key can't be read: " + e;
        }
    }
}
